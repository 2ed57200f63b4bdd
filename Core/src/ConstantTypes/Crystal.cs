/*
 * ScriptableObject asset that holds Crystal settings: a pair of active FPS limits (defaults 10 and
 * 20) and a feet offset, all read-only to code.
 */
using UnityEngine;

namespace Core.ConstantTypes
{
    public class Crystal : ScriptableObject
    {
        [SerializeField]
        private float _maxActiveFPS = 20;
        public float MaxActiveFPS { get { return _maxActiveFPS; } }

        [SerializeField]
        private float _minActiveFPS = 10;
        public float MinActiveFPS { get { return _minActiveFPS; } }

        [SerializeField]
        private Vector2 _feetOffset = Vector2.zero;
        public Vector2 FeetOffset { get { return _feetOffset; } }

        private Crystal()
        { }
    }
}
