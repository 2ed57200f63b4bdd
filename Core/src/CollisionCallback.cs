/*
 * Declares a collision handler signature taking two colliders, named self and other.
 */
using Core.Collision;
using Core.ConstantTypes;
using UnityEngine;

namespace Core
{
    public delegate void CollisionCallback(RectCollider self, RectCollider other);
}
