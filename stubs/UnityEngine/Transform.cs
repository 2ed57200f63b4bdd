// Stand-in for the Unity engine's Transform: a world position and a place in the hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        private Transform parentTransform;

        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }

        /// <summary>
        /// Keeps the world position, as the engine's parent setter does.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if ((object)parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if ((object)value != null)
                    value.children.Add(this);
            }
        }
    }
}
