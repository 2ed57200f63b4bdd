namespace World.Implementations.RoomObjects
{
    using Core.Utility;
    using Settings;
    using Construction;
    using Components;
    using UnityEngine;
    using Interfaces;

    /// <summary>
    /// Represents a player spawn in the world.
    /// </summary>
    internal class PlayerSpawn : StaticRoomObject, ITransportationObject
    {
        /// <summary>
        /// Null until SetCustomData runs and again after CustomDestroy. The explicit
        /// ITransportationObject.PlayerSpawn getter returns it as is.
        /// </summary>
        private IPlayerSpawn spawnComponent;

        private IRoomID roomID;

        /// <summary>
        /// Initializes a new instance of the PlayerSpawn class.
        /// </summary>
        /// <param name="prefab">The room object.</param>
        /// <param name="fileTile">The tile.</param>
        public PlayerSpawn(PrefabListItem prefab, FileTile fileTile)
            : base(prefab, fileTile.Position)
        {
        }

        /// <summary>
        /// Gets or sets the RoomID for the Room this object belongs to.
        /// </summary>
        public IRoomID RoomID
        {
            get { return this.roomID; }
            internal set { this.roomID = value; }
        }

        /// <summary>
        /// Gets the type of the transportation object.
        /// </summary>
        public TransportationObjectType TransportationType
        {
            get
            {
                return TransportationObjectType.PlayerSpawn;
            }
        }

        /// <summary>
        /// Gets the corresponding door if this TransportationObject is a door.
        /// </summary>
        public IDoor Door
        {
            // A spawn is never a door, stair or edge scroll, so these getters always throw. Check
            // TransportationType before reading them.
            get { throw new System.InvalidOperationException(); }
        }

        /// <summary>
        /// Gets the corresponding stair if this TransportationObject is a stair.
        /// </summary>
        public IStair Stair
        {
            get { throw new System.InvalidOperationException(); }
        }

        /// <summary>
        /// Gets the corresponding player spawn if this TransportationObject is a player spawn.
        /// </summary>
        IPlayerSpawn ITransportationObject.PlayerSpawn
        {
            get { return this.spawnComponent; }
        }

        /// <summary>
        /// Gets the corresponding edge scroll if this TransportationObject is a edge scroll.
        /// </summary>
        public IEdgeScroll EdgeScroll
        {
            get { throw new System.InvalidOperationException(); }
        }

        /// <summary>
        /// Gets the opposite door if this is a door, stair or edge scroll.
        /// </summary>
        public ITransportationObject Target
        {
            // A spawn has no far end, so Target is always null.
            get { return null; }
        }

        /// <summary>
        /// Gets the position where the player starts the transition when entering through a transportation object.
        /// </summary>
        public Vector2 PlayerTransitionPosition
        {
            // The transition starts where the player stands, so both positions are the same point.
            get { return this.PlayerPosition; }
        }

        /// <summary>
        /// Gets the position where the player will be.
        /// </summary>
        public Vector2 PlayerPosition
        {
            get
            {
                // Half a unit is added on each axis; e.g. a world position of (3, 4) becomes (3.5,
                // 4.5).
                return Position.ToWorldPosition(this.TilePosition) + new Vector2(0.5f, 0.5f);
            }
        }

        /// <summary>
        /// Returns true if this transportation object is on the same floor as another one.
        /// </summary>
        /// <param name="other">The transportation object to check if we are on the same floor as.</param>
        /// <returns><see langword="true"/> if this transportation object is on the same floor as another one, <see langword="false"/> if not.</returns>
        public bool SameFloor(ITransportationObject other)
        {
            // Both this object's and the other's RoomID must be assigned first. RoomID is only set
            // from outside through its internal setter.
            return World.IsSameFloor(this.RoomID, other.RoomID);
        }

        /// <summary>
        /// Returns true if this transportation object is on the same zone as another one.
        /// </summary>
        /// <param name="other">The transportation object to check if we are on the same zone as.</param>
        /// <returns><see langword="true"/> if this transportation object is on the same zone as another one, <see langword="false"/> if not.</returns>
        public bool SameZone(ITransportationObject other)
        {
            return World.IsSameZone(this.RoomID, other.RoomID);
        }

        /// <summary>
        /// Sets the position of the edge scroll target.
        /// </summary>
        /// <param name="transitionStartPosition">The position where the player started the transition.</param>
        /// <param name="playerPosition">The current position of the player.</param>
        public void SetEdgeScrollPosition(Vector2 transitionStartPosition, Vector2 playerPosition)
        {
            // Always throws, as a spawn is never an edge scroll.
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Sets additional data for this object.
        /// </summary>
        protected override void SetCustomData()
        {
            base.SetCustomData();
            this.spawnComponent = (IPlayerSpawn)this.Component;
        }

        /// <summary>
        /// Releases the spawn component when this object is destroyed.
        /// </summary>
        protected override void CustomDestroy()
        {
            base.CustomDestroy();
            // Cleared so the interface getter stops returning the component of a destroyed object.
            this.spawnComponent = null;
        }
    }
}
