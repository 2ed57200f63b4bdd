using UnityEngine;

namespace Core.Collision
{
    /// <summary>
    /// A collider whose owner is told of each collision through CollisionCallback.
    /// </summary>
    public class RectCollider : MonoBehaviour
    {
        public CollisionCallback CollisionCallback;

        /// <summary>
        /// Calls the callback with this collider first and the other second.
        /// </summary>
        public void Collision(RectCollider other)
        {
            CollisionCallback(this, other);
        }
    }
}
