using UnityEngine;

namespace Core.Utility
{
    public static class Position2D
    {
        /// <summary>
        /// Places the transform on the tile, at the given depth.
        /// </summary>
        public static void Set2DPosition(Transform transform, Point tilePosition, float depth)
        {
            Vector2 position = Position.ToWorldPosition(tilePosition);
            transform.position = new Vector3(position.x, position.y, depth);
        }
    }
}
