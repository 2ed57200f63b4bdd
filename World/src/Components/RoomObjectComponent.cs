namespace World.Components
{
    using Core;
    using Core.Utility;
    using Interfaces;
    using Settings;
    using UnityEngine;

    /// <summary>
    /// The prefab component of a room object. The type is serialized, so one class can serve
    /// several object types. Nothing is drawn: visuals only place the transform on its tile.
    /// </summary>
    public class RoomObjectComponent : PrefabListItem, IRoomObject
    {
        [SerializeField]
        private ObjectType _type = ObjectType.Blank;

        public override ObjectType Type
        {
            get { return _type; }
        }

        public Transform Transform
        {
            get { return transform; }
        }

        /// <summary>
        /// Gets the tile the object stands on.
        /// </summary>
        public Point Tile { get; private set; }

        /// <summary>
        /// Gets the centre of the tile in world coordinates.
        /// </summary>
        public Vector2 TileCentre
        {
            get { return Position.ToWorldPosition(Tile) + new Vector2(0.5f, 0.5f); }
        }

        public void CreateVisuals(Point tile, IRoom owner)
        {
            Tile = tile;
            Position2D.Set2DPosition(transform, tile, Constants.DepthOrder.RoomObject);
        }

        public void DestroyVisuals(IRoom owner) { }

        public void EnterTransitionBegin() { }
        public void EnterTransitionTick(float f) { }
        public void EnterTransitionEnd() { }
        public void ExitTransitionBegin() { }
        public void ExitTransitionTick(float f) { }
        public void ExitTransitionEnd() { }
        public void PreExitBegin() { }
        public void PreExitTick(float f) { }
        public void PreExitEnd() { }
    }
}
