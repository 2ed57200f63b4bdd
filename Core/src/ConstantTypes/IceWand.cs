/*
 * Holds inspector-set tuning values for this tool. Each value is a private serialized field
 * exposed through a read-only property.
 */
using Core;
using UnityEngine;

namespace Core.ConstantTypes
{
    public class IceWand : Tool
    {
        [SerializeField]
        private float _wallFreezeTime = 5f;
        public float WallFreezeTime { get { return _wallFreezeTime; } }

        [SerializeField]
        private AnimationOffset _graphicOffsets = null;
        public AnimationOffset GraphicOffsets { get { return _graphicOffsets; } }

        [SerializeField]
        private float _bulletCreationDelay = 0.1f;
        public float BulletCreationDelay { get { return _bulletCreationDelay; } }

        [SerializeField]
        private float _destroyShakeStrength = 0.25f;
        public float DestroyShakeStrength { get { return _destroyShakeStrength; } }

        [SerializeField]
        private float _destroyShakeNegation = 0.5f;
        public float DestroyShakeNegation { get { return _destroyShakeNegation; } }

        /// <summary>
        /// The private constructor stops code outside this class from creating instances with new.
        /// </summary>
        private IceWand()
        {
        }
    }
}
