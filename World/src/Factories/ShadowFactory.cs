using System.Collections.Generic;

namespace World.Factories
{
    using Core;
    using Core.Utility;
    using Implementations;
    using Settings;
    using UnityEngine;

    /// <summary>
    /// Factory for creating shadows.
    /// </summary>
    public static class ShadowFactory
    {
        /// <summary>
        /// Finds the shadow of each room tile that casts none itself, from the casters on its left
        /// (L), above it (U) and above-left (D): L and U give an LShape, U alone Horizontal (with D)
        /// or HorizontalEdge, L alone Vertical (with D) or VerticalEdge, D alone a Box.
        /// </summary>
        /// <param name="shadowCasters">The tile positions of the walls.</param>
        /// <param name="room">The room, whose Data.Shadows is filled.</param>
        internal static void FindShadowTypes(List<Point> shadowCasters, Room room)
        {
            HashSet<Point> casters = new HashSet<Point>(shadowCasters);
            List<Shadow> shadows = new List<Shadow>();
            Point origin = Position.ToTilePositionFromRoom(room.Data.Index);

            for (int x = origin.X; x < origin.X + room.Data.Width; x++)
            {
                for (int y = origin.Y; y < origin.Y + room.Data.Height; y++)
                {
                    if (casters.Contains(new Point(x, y))) continue;

                    bool left = casters.Contains(new Point(x - 1, y));
                    bool up = casters.Contains(new Point(x, y + 1));
                    bool diagonal = casters.Contains(new Point(x - 1, y + 1));

                    if (left && up)
                        shadows.Add(new Shadow(new Point(x, y), ShadowShape.LShape));
                    else if (up)
                        shadows.Add(new Shadow(new Point(x, y), diagonal ? ShadowShape.Horizontal : ShadowShape.HorizontalEdge));
                    else if (left)
                        shadows.Add(new Shadow(new Point(x, y), diagonal ? ShadowShape.Vertical : ShadowShape.VerticalEdge));
                    else if (diagonal)
                        shadows.Add(new Shadow(new Point(x, y), ShadowShape.Box));
                }
            }

            room.Data.Shadows = shadows;
        }

        /// <summary>
        /// Creates the shadows.
        /// </summary>
        /// <param name="roomID">The id of the room.</param>
        /// <param name="wallShadowMap">Contains all shadows objects that can be used.</param>
        public static void CreateShadows(Interfaces.IRoomID roomID, WallShadowMap wallShadowMap)
        {
            // The cast throws InvalidCastException for any IRoomID that is not a RoomID.
            Room room = ((RoomID)roomID).Room;
            RoomSetupData data = room.Data;

            // A room with no shadow list gets no container, but an empty list still gets an empty
            // one.
            if (data.Shadows == null) return;

            // create a parent object for the shadows.
            GameObject shadowContainer = new GameObject("WallShadows");
            Transform shadowTransform = shadowContainer.transform;
            // The room must be created, since RoomComponent is null otherwise. As a child of the
            // room, the container goes away when the room's game object is destroyed.
            shadowTransform.parent = room.RoomComponent.Transform;

            foreach (Shadow shadow in data.Shadows)
            {
                CreateShadow(wallShadowMap, shadow.Shape, shadowTransform, shadow.Position);
            }
        }

        /// <summary>
        /// Creates a shadow at a given position.
        /// </summary>
        /// <param name="wallShadowMap">Contains all shadows objects that can be used.</param>
        /// <param name="shape">The shape of the shadow.</param>
        /// <param name="parent">The transform that the shadow should be a child of.</param>
        /// <param name="tilePosition">The position in tile coordinates.</param>
        private static void CreateShadow(WallShadowMap wallShadowMap, ShadowShape shape, Transform parent, Point tilePosition)
        {
            Transform original;

            // Every ShadowShape needs a case here, because any other value throws EnumException.
            switch (shape)
            {
                case ShadowShape.LShape:
                    original = wallShadowMap.LShape;
                    break;
                case ShadowShape.HorizontalEdge:
                    original = wallShadowMap.HorizontalEdge;
                    break;
                case ShadowShape.VerticalEdge:
                    original = wallShadowMap.VerticalEdge;
                    break;
                case ShadowShape.Box:
                    original = wallShadowMap.Box;
                    break;
                case ShadowShape.Horizontal:
                    original = wallShadowMap.Horizontal;
                    break;
                case ShadowShape.Vertical:
                    original = wallShadowMap.Vertical;
                    break;
                default:
                    throw new EnumException(shape);
            }

            // Each shadow is a new copy, and the prefabs in wallShadowMap are left unchanged.
            Transform shadow = (Transform)Object.Instantiate(original);
            Position2D.Set2DPosition(shadow, tilePosition, Core.Constants.DepthOrder.WallShadow);
            // Setting the parent through the property keeps the world position, so the position
            // from Set2DPosition survives the reparenting.
            shadow.parent = parent;
        }

        /// <summary>
        /// Represents a shadow.
        /// </summary>
        internal struct Shadow
        {
            /// <summary>
            /// Position in tile coordinates.
            /// </summary>
            public Point Position;

            /// <summary>
            /// The shape of the shadow.
            /// </summary>
            public ShadowShape Shape;

            /// <summary>
            /// Initializes a new instance of the Shadow struct.
            /// </summary>
            /// <param name="position">The tile position of the shadow.</param>
            /// <param name="shape">The shape of the shadow.</param>
            public Shadow(Point position, ShadowShape shape)
            {
                this.Position = position;
                this.Shape = shape;
            }
        }
    }
}
