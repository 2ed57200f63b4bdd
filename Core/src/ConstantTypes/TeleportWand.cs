/*
 * Tool subtype that adds one serialized bullet creation delay, default 0.1.
 */
using UnityEngine;

namespace Core.ConstantTypes
{
    public class TeleportWand : Tool
    {
        [SerializeField]
        private float _bulletCreationDelay = 0.1f;
        public float BulletCreationDelay { get { return _bulletCreationDelay; } }
    }
}
