/*
 * Projectile subtype that adds one serialized integer damage, default 1.
 */
using UnityEngine;

namespace Core.ConstantTypes
{
    public class FishbunjinDumbbell : Projectile
    {
        [SerializeField]
        private int _damage = 1;
        public int Damage { get { return _damage; } }
    }
}
