/*
 * Bomb settings that extend Pushable: fuse, freeze, chain-reaction and near-explosion timings,
 * separate Ittle and enemy knock-back forces and damage, freeze and explosion shake values, and
 * the explosion's width and height. Each is a private serialized field behind a read-only
 * property. Code can read the values, but only serialized data, such as values set in the Unity
 * Inspector, can change them. The field initializers supply the defaults.
 */
using UnityEngine;

namespace Core.ConstantTypes
{
    public class Bomb : Pushable
    {
        [SerializeField]
        private float _fuseTime = 20;
        public float FuseTime { get { return _fuseTime; } }

        [SerializeField]
        private float _freezeTime = 5;
        public float FreezeTime { get { return _freezeTime; } }

        [SerializeField]
        private float _ittleExplosionKnockBackForce = 1f;
        public float IttleExplosionKnockBackForce { get { return _ittleExplosionKnockBackForce; } }

        [SerializeField]
        private float _enemyExplosionKnockBackForce = 1f;
        public float EnemyExplosionKnockBackForce { get { return _enemyExplosionKnockBackForce; } }

        [SerializeField]
        private float _chainReactionDelayTime = 0.1f;
        public float ChainReactionDelayTime { get { return _chainReactionDelayTime; } }

        [SerializeField]
        private float _bombNearExplosionTime = 1f;
        public float BombNearExplosionTime { get { return _bombNearExplosionTime; } }

        /// <summary>
        /// Damage values are whole numbers, unlike the float timings and forces; by default the
        /// Ittle damage (4) is twice the enemy damage (2).
        /// </summary>
        [SerializeField]
        private int _ittleDamage = 4;
        public int IttleDamage { get { return _ittleDamage; } }
        
        [SerializeField]
        private int _enemyDamage = 2;
        public int EnemyDamage { get { return _enemyDamage; } }

        [SerializeField]
        private float _freezeShakeStartTime = 1;
        public float FreezeShakeStartTime { get { return _freezeShakeStartTime; } }

        [SerializeField]
        private float _freezeShakeMaxMagnitude = 1;
        public float FreezeShakeMaxMagnitude { get { return _freezeShakeMaxMagnitude; } }
        
        /// <summary>
        /// Nothing here keeps the minimum at or below FreezeShakeMaxMagnitude; the defaults are 0.5
        /// and 1.
        /// </summary>
        [SerializeField]
        private float _freezeShakeMinMagnitude = 0.5f;
        public float FreezeShakeMinMagnitude { get { return _freezeShakeMinMagnitude; } }

        [SerializeField]
        private float _explosionSizeX = 3;
        public float ExplosionSizeX { get { return _explosionSizeX; } }

        [SerializeField]
        private float _explosionSizeY = 3;
        public float ExplosionSizeY { get { return _explosionSizeY; } }

        [SerializeField]
        private float _explosionShakeStrength = 0.25f;
        public float ExplosionShakeStrength { get { return _explosionShakeStrength; } }

        [SerializeField]
        private float _explosionShakeNegation = 0.5f;
        public float ExplosionShakeNegation { get { return _explosionShakeNegation; } }

        /// <summary>
        /// The private constructor stops other classes from writing new Bomb(); creation by
        /// reflection, as serialization does, can still call it.
        /// </summary>
        private Bomb()
        { }
    }
}
