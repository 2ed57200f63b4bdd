using UnityEngine;

namespace Core.ConstantTypes
{
    /// <summary>
    /// Settings of this machine only, such as building the world from the debug level list.
    /// </summary>
    public class LocalDebug : ScriptableObject
    {
        [SerializeField]
        private bool _debugWorld = false;
        public bool DebugWorld { get { return _debugWorld; } }
    }
}
