/*
 * ScriptableObject that wraps a serialized Tree array and hands out entries by index through
 * GetTree.
 */
using UnityEngine;

namespace Core.ConstantTypes
{
    public class Trees : ScriptableObject
    {
        [SerializeField]
        private Tree[] _trees = null;

        public Tree GetTree(int index)
        {
            // There is no bounds check, so an index outside the array throws
            // IndexOutOfRangeException.
            return _trees[index];
        }
    }
}
