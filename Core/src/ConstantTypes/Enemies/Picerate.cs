/*
 * Holds inspector-tunable minimum and maximum walk durations for this enemy type, exposed
 * read-only.
 */
using Core;
using UnityEngine;

namespace Core.ConstantTypes.Enemies
{
    public class Picerate : Enemy
    {
        [SerializeField]
        private float _minWalkTime = 1f;

        [SerializeField]
        private float _maxWalkTime = 5f;

        public float MinWalkTime { get { return _minWalkTime; } }
        public float MaxWalkTime { get { return _maxWalkTime; } }
    }
}
