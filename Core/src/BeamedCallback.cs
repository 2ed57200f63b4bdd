/*
 * Declares a callback signature that receives a single two-dimensional vector.
 */
using UnityEngine;

namespace Core
{
    public delegate void BeamedCallback(Vector2 vector);
}
