/*
 * ScriptableObject that holds sign settings: an activation range and spread (defaults 1.05 and
 * 0.6) and a three-dimensional speech bubble offset, each readable only through its property.
 */
using UnityEngine;

namespace Core.ConstantTypes
{
    public class Sign : ScriptableObject
    {
        [SerializeField]
        private float _activationRange = 1.05f;
        public float ActivationRange { get { return _activationRange; } }

        [SerializeField]
        private Vector3 _speechBubbleOffset = Vector3.zero;
        public Vector3 SpeechBubbleOffset { get { return _speechBubbleOffset; } }

        [SerializeField]
        private float _activationSpread = 0.6f;
        public float ActivationSpread { get { return _activationSpread; } }
    }
}
