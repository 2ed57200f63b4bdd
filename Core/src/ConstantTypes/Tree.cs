/*
 * Serializable layout values for a single tree: graphical, main and collider offsets, a collider
 * size and a scaling vector, each read-only through a property. Trees keeps these in an array.
 */
using UnityEngine;

namespace Core.ConstantTypes
{
    [System.Serializable]
    public class Tree
    {
        [SerializeField]
        private Vector2 _graphicalOffset = Vector2.zero;
        public Vector2 GraphicalOffset { get { return _graphicalOffset; } }

        [SerializeField]
        private Vector2 _mainOffset = Vector2.zero;
        public Vector2 MainOffset { get { return _mainOffset; } }

        /// <summary>
        /// Scaling defaults to Vector3.zero rather than one, so an entry left unset has all three
        /// components at zero.
        /// </summary>
        [SerializeField]
        private Vector3 _scaling = Vector3.zero;
        public Vector3 Scaling { get { return _scaling; } }

        [SerializeField]
        private Vector2 _colliderOffset = Vector2.zero;
        public Vector2 ColliderOffset { get { return _colliderOffset; } }

        [SerializeField]
        private Vector2 _colliderSize = Vector2.zero;
        public Vector2 ColliderSize { get { return _colliderSize; } }
    }
}
