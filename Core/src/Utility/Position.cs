using UnityEngine;

namespace Core.Utility
{
    /// <summary>
    /// Converts between tiles, rooms and world positions. One world unit is one tile.
    /// </summary>
    public static class Position
    {
        /// <summary>
        /// The room cell holding a tile. Division rounds down, so negative tiles fall outside the
        /// grid: tile (-1, 5) is in room (-1, 0).
        /// </summary>
        public static Point ToRoomIndex(Point tilePosition)
        {
            return new Point(FloorDivide(tilePosition.X, Constants.World.RoomWidth),
                             FloorDivide(tilePosition.Y, Constants.World.RoomHeight));
        }

        /// <summary>
        /// The lower-left tile of a room cell.
        /// </summary>
        public static Point ToTilePositionFromRoom(Point roomIndex)
        {
            return new Point(roomIndex.X * Constants.World.RoomWidth, roomIndex.Y * Constants.World.RoomHeight);
        }

        public static Point ToTilePosition(Vector2 worldPosition)
        {
            return new Point((int)System.Math.Floor(worldPosition.x), (int)System.Math.Floor(worldPosition.y));
        }

        public static Vector2 ToWorldPosition(Point tilePosition)
        {
            return new Vector2(tilePosition.X, tilePosition.Y);
        }

        private static int FloorDivide(int value, int divisor)
        {
            return (int)System.Math.Floor((double)value / divisor);
        }
    }
}
