namespace World.Implementations
{
    using UnityEngine;
    using Interfaces;

    /// <summary>
    /// Holds a reference to a transportation object that may change.
    /// </summary>
    public class TransportationObjectHolder : ITransportationObject
    {
        /// <summary>
        /// Every ITransportationObject member reads this field at call time. Swapping Actual
        /// therefore redirects everyone holding the holder without updating their references.
        /// </summary>
        private ITransportationObject actual;
        private bool isReallyReload;

        /// <summary>
        /// Gets or sets the actual transportation object this holds a reference to.
        /// </summary>
        public ITransportationObject Actual { get { return this.actual; } set { this.actual = value; } }

        /// <summary>
        /// Initializes a new instance of the TransportationObjectHolder class.
        /// </summary>
        /// <param name="transportationObject">The transportation object.</param>
        public TransportationObjectHolder(ITransportationObject transportationObject)
        {
            // Null is not checked here, but every forwarding member dereferences Actual. It must
            // be set before any of them is used.
            this.Actual = transportationObject;
        }

        /// <summary>
        /// Gets the RoomID for the Room this object belongs to.
        /// </summary>
        public IRoomID RoomID
        {
            get { return this.Actual.RoomID; }
        }

        /// <summary>
        /// Gets the type of the transportation object.
        /// </summary>
        public TransportationObjectType TransportationType
        {
            get
            {
                // This is read from the current Actual, so the type can change when Actual is
                // swapped.
                return this.Actual.TransportationType;
            }
        }

        /// <summary>
        /// Gets the corresponding door if this TransportationObject is a door.
        /// </summary>
        public IDoor Door
        {
            // This is forwarded as is, so it throws whenever the held object throws, e.g. when it
            // is a PlayerSpawn.
            get { return this.Actual.Door; }
        }

        /// <summary>
        /// Gets the corresponding stair if this TransportationObject is a stair.
        /// </summary>
        public IStair Stair
        {
            get { return this.Actual.Stair; }
        }

        /// <summary>
        /// Gets the corresponding player spawn if this TransportationObject is a player spawn.
        /// </summary>
        public IPlayerSpawn PlayerSpawn
        {
            get { return this.Actual.PlayerSpawn; }
        }

        /// <summary>
        /// Gets the corresponding edge scroll if this TransportationObject is a edge scroll.
        /// </summary>
        public IEdgeScroll EdgeScroll
        {
            get { return this.Actual.EdgeScroll; }
        }

        /// <summary>
        /// Gets the opposite door if this is a door, stair or edge scroll.
        /// </summary>
        public ITransportationObject Target
        {
            get { return this.Actual.Target; }
        }

        /// <summary>
        /// Gets the position where the player starts the transition when entering through a transportation object.
        /// </summary>
        public Vector2 PlayerTransitionPosition
        {
            get { return this.Actual.PlayerTransitionPosition; }
        }

        /// <summary>
        /// Gets the position where the player will be.
        /// </summary>
        public Vector2 PlayerPosition
        {
            get
            {
                return this.Actual.PlayerPosition;
            }
        }

        /// <summary>
        /// Returns true if this transportation object is on the same floor as another one.
        /// </summary>
        /// <param name="other">The transportation object to check if we are on the same floor as.</param>
        /// <returns><see langword="true"/> if this transportation object is on the same floor as another one, <see langword="false"/> if not.</returns>
        public bool SameFloor(ITransportationObject other)
        {
            // The other object is passed on unchanged. If it is itself a holder, its RoomID
            // forwards to its own Actual.
            return this.Actual.SameFloor(other);
        }

        /// <summary>
        /// Returns true if this transportation object is on the same zone as another one.
        /// </summary>
        /// <param name="other">The transportation object to check if we are on the same zone as.</param>
        /// <returns><see langword="true"/> if this transportation object is on the same zone as another one, <see langword="false"/> if not.</returns>
        public bool SameZone(ITransportationObject other)
        {
            return this.Actual.SameZone(other);
        }

        /// <summary>
        /// Sets the position of the edge scroll target.
        /// </summary>
        /// <param name="transitionStartPosition">The position where the player started the transition.</param>
        /// <param name="playerPosition">The current position of the player.</param>
        public void SetEdgeScrollPosition(Vector2 transitionStartPosition, Vector2 playerPosition)
        {
            // This is forwarded, so a held PlayerSpawn throws InvalidOperationException here.
            this.Actual.SetEdgeScrollPosition(transitionStartPosition, playerPosition);
        }

        /// <summary>
        /// Gets or sets a value determining if this is a reload type transportation object that will really reload the floor.
        /// </summary>
        public bool IsReallyReload
        {
            // This is kept on the holder, not forwarded. It defaults to false and survives a swap
            // of Actual.
            get
            {
                return this.isReallyReload;
            }
            set
            {
                this.isReallyReload = value;
            }
        }
    }
}
