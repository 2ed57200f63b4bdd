using System.Collections.Generic;

namespace World.Implementations
{
    using Core;
    using Core.Utility;
    using Settings;
    using Interfaces;
    using UnityEngine;

    /// <summary>
    /// Represents a room instance in the world.
    /// </summary>
    public class Room
    {
        private PrefabListItem roomPrefab;
        private Dictionary<Point, TileType> tileTypes;
        private Dictionary<Point, int> decorationTypes;
        private Floor floor;

        /// <summary>
        /// Initializes a new instance of the Room class.
        /// </summary>
        public Room(PrefabListItem roomPrefab, Dictionary<Point, TileType> tileTypes, Dictionary<Point, int> decorationTypes, RoomSetupData data)
        {
            this.roomPrefab = roomPrefab;
            this.tileTypes = tileTypes;
            this.decorationTypes = decorationTypes;

            this.Data = data;

            // The id is made from this room and written into Data, so the component receives it
            // when Create passes Data to Initialize.
            this.RoomID = new RoomID(this);
            this.Data.ID = this.RoomID;
        }

        /// <summary>
        /// Gets a value indicating whether the room has been created or not.
        /// </summary>
        public bool IsCreated
        {
            get { return this.RoomComponent != null;}
        }

        /// <summary>
        /// Gets the data used when instantiating this room instance.
        /// </summary>
        public RoomSetupData Data { get; private set; }

        /// <summary>
        /// Gets or sets the floor this room belongs to.
        /// </summary>
        public Floor Floor
        {
            get { return this.floor; }
            set
            {
                this.floor = value;
                // Mirrored into Data, which is what Create passes to the component.
                this.Data.Floor = floor;
            }
        }

        /// <summary>
        /// Gets the component for this room instance.
        /// </summary>
        public IRoom RoomComponent { get; private set; }

        /// <summary>
        /// Gets the RoomID for this room.
        /// </summary>
        public RoomID RoomID { get; private set; }

        /// <summary>
        /// Creates the actual room.
        /// </summary>
        public void Create()
        {
            // A second create throws instead of making another instance. Destroy nulls the
            // component, so the room can be created again after it.
            if (this.IsCreated) throw new System.InvalidOperationException("Can't create the same room twice. (" + this.RoomComponent.Transform.name + ")");

            this.RoomComponent = (IRoom)Object.Instantiate(this.roomPrefab);
            this.RoomComponent.Transform.name = this.Data.Name;
            this.RoomComponent.Initialize(this.Data);
        }

        /// <summary>
        /// Destroys a room. If withMat then change tiles to mat.
        /// </summary>
        public void Destroy(bool withMat)
        {
            // Unlike Create, a repeated call only logs and returns.
            if (!this.IsCreated)
            {
                Debug.LogError("Can only destroy a room once.");
                return;
            }

            // The component cleans up first, while its game object still exists. Clearing
            // RoomComponent afterwards makes IsCreated false.
            this.RoomComponent.Destroy(withMat);
            Object.Destroy(this.RoomComponent.Transform.gameObject);
            this.RoomComponent = null;
        }

        /// <summary>
        /// Sets a tiletype at a given position.
        /// </summary>
        /// <param name="tilePosition">The position to set the type at.</param>
        /// <param name="type">The tiletype.</param>
        public void SetTileTypeAt(Point tilePosition, TileType type)
        {
            // The first type set at a position wins, and later calls for the same position are
            // ignored.
            if (!this.tileTypes.ContainsKey(tilePosition)) this.tileTypes[tilePosition] = type;
        }

        /// <summary>
        /// Gets the TileType for a given position.
        /// </summary>
        /// <param name="tilePosition">The position to check.</param>
        public TileType GetTileTypeAt(Point tilePosition)
        {
            if (this.tileTypes.ContainsKey(tilePosition)) return this.tileTypes[tilePosition];

            // Positions not in the map report TileType.None.
            return TileType.None;
        }

        /// <summary>
        /// Gets the DecorationType value for a given position.
        /// </summary>
        /// <param name="tilePosition">The position to check.</param>
        public int GetDecorationTypeAt(Point tilePosition)
        {
            if (this.decorationTypes.ContainsKey(tilePosition)) return this.decorationTypes[tilePosition];

            // -1 means there is no decoration at the position.
            return -1;
        }

        /// <summary>
        /// Returns true if the given position is inside this room.
        /// The value comes from the level file, it does not stay up to date
        /// with the room the player can see right now as then would happen if
        /// you are at the edge of two rooms.
        /// </summary>
        /// <param name="tilePosition">The tile position to check.</param>
        internal bool InsideCurrentRoom(Point tilePosition)
        {
            Point roomPosition = Position.ToTilePositionFromRoom(this.Data.Index);

            // Bounds are half-open. A room starting at tile (20, 10) with width 10 covers X 20 to
            // 29, and X 30 is outside.
            return tilePosition.X >= roomPosition.X && tilePosition.X < roomPosition.X + this.Data.Width &&
                   tilePosition.Y >= roomPosition.Y && tilePosition.Y < roomPosition.Y + this.Data.Height;
        }

        /// <summary>
        /// Returns true if the given position is inside this room.
        /// The value comes from the level file, it does not stay up to date
        /// with the room the player can see right now as then would happen if
        /// you are at the edge of two rooms.
        /// </summary>
        /// <param name="worldPosition">The position to check in world coordinates.</param>
        internal bool InsideCurrentRoom(Vector2 worldPosition)
        {
            return this.InsideCurrentRoom(Position.ToTilePosition(worldPosition));
        }
    }
}
