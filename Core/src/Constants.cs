using UnityEngine;

namespace Core
{
    /// <summary>
    /// Values shared by the whole game. Times are in seconds.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Seconds of the current frame, set by UpdateManager. It starts at one 60 Hz frame, so a
        /// tick never steps by 0.
        /// </summary>
        public static float Elapsed = 1f / 60f;

        /// <summary>
        /// One language file for each Languages value, filled by the host.
        /// </summary>
        public static TextAsset[] TextAssets = new TextAsset[(int)Languages.Num];

        public static class World
        {
            public const float RoomTransitionTime = 0.5f;
            public const float IttleFadeTime = 0.25f;
            public const float FloorTransitionTimeFadeOut = 0.5f;
            public const float FloorTransitionTimeFadeIn = 0.5f;

            /// <summary>
            /// The size of one room cell in tiles.
            /// </summary>
            public const int RoomWidth = 10;
            public const int RoomHeight = 10;
        }

        /// <summary>
        /// Trigger IDs with a fixed meaning; level files use the others for their own groups.
        /// </summary>
        public static class Triggers
        {
            public const int AlwaysOpen = 0;
            public const int AlwaysLocked = 9999;
            public const int AlwaysLockedAlt = 9998;
            public const int FireBasinAlwaysLocked = 9997;
            public const int MonsterDoor = 9996;
            public const int BombableDoor = 9995;
        }

        /// <summary>
        /// Depth (z) of what is drawn; lower is nearer the camera.
        /// </summary>
        public static class DepthOrder
        {
            public const float WallShadow = 0.5f;
            public const float RoomObject = 0f;
        }
    }
}
