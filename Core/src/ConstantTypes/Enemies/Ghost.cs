/*
 * Serialized Ghost settings added on top of Enemy: attack height and rise speed, two length
 * thresholds named for rising and falling, a player offset, a kill-area multiplier (default 2.5)
 * and a transition animation cooldown (default 0.16). Each value is read-only through its
 * property, so only serialized data changes it. Both length thresholds default to 1.
 */
using UnityEngine;

namespace Core.ConstantTypes.Enemies
{
    public class Ghost : Enemy
    {
        [SerializeField]
        private float _attackHeight = 1.25f;
        public float AttackHeight { get { return _attackHeight; } }

        [SerializeField]
        private float _attackRiseSpeed = 1f;
        public float AttackRiseSpeed { get { return _attackRiseSpeed; } }

        [SerializeField]
        private float _lengthBeforeRisingSqr = 1f;
        public float LengthBeforeRisingSqr { get { return _lengthBeforeRisingSqr; } }

        [SerializeField]
        private float _lengthBeforeFallingSqr = 1f;
        public float LengthBeforeFallingSqr { get { return _lengthBeforeFallingSqr; } }

        [SerializeField]
        private Vector2 _playerOffset = Vector2.zero;
        public Vector2 PlayerOffset { get { return _playerOffset; } }

        [SerializeField]
        private float _killAreaMultiplier = 2.5f;
        public float KillAreaMultiplier { get { return _killAreaMultiplier; } }

        [SerializeField]
        private float _transitionAnimationCooldown = 0.16f;
        public float TransitionAnimationCooldown { get { return _transitionAnimationCooldown; } }
    }
}
