using System.Collections.Generic;

namespace World.Factories
{
    using Core;
    using Core.Utility;
    using Construction;
    using Implementations;
    using Settings;
    using UnityEngine;
    using World.Interfaces;
    using World.Implementations.RoomObjects;
    using System.Collections;

    /// <summary>
    /// Factory for creating floors.
    /// </summary>
    internal class FloorFactory : IEnumerable<RoomFactory>
    {
        private Construction.Parser levelParser;
        private PrefabList prefabList;
        private WallShadowMap wallShadowMap;
        private InternalCustomTextAsset floorFile;
        private int tilesetIndex;

        private RoomFactory[,] roomFactories;
        private int roomHorizontalCount;
        private int roomVerticalCount;

        public WorldFactory WorldFactory;

        /// <summary>
        /// Initializes a new instance of the FloorFactory class.
        /// </summary>
        /// <param name="worldFactory">The world factory.</param>
        /// <param name="zoneFactory">The zone factory that holds this floor factory.</param>
        /// <param name="levelParser">The level file parser.</param>
        /// <param name="prefabList">The prefab list.</param>
        /// <param name="wallShadowMap">The wall shadow map.</param>
        /// <param name="floorFile">The json file for this floor.</param>
        /// <param name="index">The floor index.</param>
        internal FloorFactory(WorldFactory worldFactory, ZoneFactory zoneFactory, Construction.Parser levelParser, PrefabList prefabList, WallShadowMap wallShadowMap, InternalCustomTextAsset floorFile, int index)
        {
            this.WorldFactory = worldFactory;
            this.ZoneFactory = zoneFactory;
            this.levelParser = levelParser;
            this.prefabList = prefabList;
            this.wallShadowMap = wallShadowMap;
            this.floorFile = floorFile;
            this.Index = index;
        }

        /// <summary>
        /// Gets the Floor index.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Gets the name of the floor.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets a value indicating if this floor is the starting floor.
        /// </summary>
        public IFloor PlayerSpawn { get; private set; }

        /// <summary>
        /// Gets the zone factory that holds this floor factory.
        /// </summary>
        public ZoneFactory ZoneFactory { get; private set; }

        /// <summary>
        /// Gets the RoomFactory for a Room index.
        /// </summary>
        /// <param name="roomIndex">The Room index in the floor.</param>
        public RoomFactory this[Point roomIndex]
        {
            // There is no bounds or null check. An index outside the grid throws
            // IndexOutOfRangeException, and an empty cell gives null. Every cell of a larger room
            // gives the same factory.
            get { return this.roomFactories[roomIndex.X, roomIndex.Y]; }
        }

        #region Building Floor

        /// <summary>
        /// Builds a floor.
        /// </summary>
        /// <param name="listOfUnlockedTriggers">List of triggers that are activated by default.</param>
        /// <param name="profile">The profile</param>
        /// <returns>The built floor.</returns>
        internal Implementations.Floor Build(List<ITriggerUnlocked> listOfUnlockedTriggers, IProfile profile)
        {
            PrefabListItem roomPrefab = this.prefabList[ObjectType.Room];
            // This is checked before any parsing, so a wrong prefab fails before the floor is
            // touched.
            if (!(roomPrefab is IRoom)) throw new System.ArgumentException("The room prefab does not implement the IRoom interface.");

            this.levelParser.LoadWorld(this.floorFile.text);
            this.roomHorizontalCount = this.levelParser.RoomHorizontalCount;
            this.roomVerticalCount = this.levelParser.RoomVerticalCount;
            // The grid is sized from this floor's file, and cells without a RoomInfo tile stay
            // null.
            this.roomFactories = new RoomFactory[this.roomHorizontalCount, this.roomVerticalCount];

            this.Name = this.floorFile.name;
            // Room factories must exist before objects are added, since AddObjectsToRooms calls
            // AddObject on the factory in each object's cell.
            this.CreateEmptyRooms(this.levelParser.FileTiles);
            this.AddObjectsToRooms(this.levelParser.FileTiles);

            this.CreateObjects(this.prefabList);
            Room[,] rooms = this.CreateRooms(roomPrefab, listOfUnlockedTriggers);

            return new Implementations.Floor(rooms, this.Index, this.tilesetIndex, this, profile);
        }

        /// <summary>
        /// Create all the rooms for the floor.
        /// </summary>
        /// <param name="levelObjects">The objects read from the level file.</param>
        internal void CreateEmptyRooms(List<FileTile> levelObjects)
        {
            foreach (FileTile levelObject in levelObjects)
            {
                if (levelObject.Type != ObjectType.RoomInfo) continue;

                Point roomIndex = Position.ToRoomIndex(levelObject.Position);

                if (!this.IsValidRoomIndex(roomIndex)) continue;
                // The first RoomInfo for a cell wins, and cells already filled by a larger room
                // are skipped.
                if (this.roomFactories[roomIndex.X, roomIndex.Y] != null) continue;

                RoomFactory roomFactory = new RoomFactory(levelObject, roomIndex, this);

                this.roomFactories[roomIndex.X, roomIndex.Y] = roomFactory;
                // A larger room's factory is stored in every cell it covers; e.g. Size2x2 at (1,
                // 1) also fills (2, 1), (1, 2) and (2, 2). These cells are not bounds-checked and
                // replace whatever is there, so they must lie inside the grid.
                switch (roomFactory.Size)
                {
                    case RoomSize.Size2x1:
                        this.roomFactories[roomIndex.X + 1, roomIndex.Y] = roomFactory;
                        break;
                    case RoomSize.Size1x2:
                        this.roomFactories[roomIndex.X, roomIndex.Y + 1] = roomFactory;
                        break;
                    case RoomSize.Size2x2:
                        this.roomFactories[roomIndex.X + 1, roomIndex.Y] = roomFactory;
                        this.roomFactories[roomIndex.X, roomIndex.Y + 1] = roomFactory;
                        this.roomFactories[roomIndex.X + 1, roomIndex.Y + 1] = roomFactory;
                        break;
                }
            }
        }

        /// <summary>
        /// Add objects to the roomfactories of this floor.
        /// </summary>
        /// <param name="objects">The objects to add.</param>
        internal void AddObjectsToRooms(List<FileTile> objects)
        {
            Point roomIndex;
            foreach (FileTile fileTile in objects)
            {
                roomIndex = Position.ToRoomIndex(fileTile.Position);

                // Only tiles outside the grid reach here. A Sabot tile sets the floor's tileset
                // index, with the last one winning, and all others are dropped.
                if (!this.IsValidRoomIndex(roomIndex))
                {
                    if (fileTile.Type == ObjectType.Sabot) this.tilesetIndex = fileTile.Variables["tileset"].IntValue;
                    continue;
                }

                // Every tile inside the grid, RoomInfo tiles included, goes to its cell's factory.
                // A tile in a cell without a RoomInfo meets a null factory.
                this.roomFactories[roomIndex.X, roomIndex.Y].AddObject(fileTile);
            }
        }

        /// <summary>
        /// Returns true if the given roomIndex is a valid value for this floor.
        /// </summary>
        /// <param name="roomIndex">The room index.</param>
        /// <returns><see langword="true"/> if the given roomIndex is a valid; otherwise <see langword="false"/>.</returns>
        private bool IsValidRoomIndex(Point roomIndex)
        {
            return roomIndex.X >= 0 && roomIndex.X < this.roomFactories.GetLength(0) &&
                   roomIndex.Y >= 0 && roomIndex.Y < this.roomFactories.GetLength(1);
        }

        /// <summary>
        /// Creates all the objects the roomfactories has recorded.
        /// </summary>
        /// <param name="prefabList">The prefab list.</param>
        internal void CreateObjects(PrefabList prefabList)
        {
            foreach (RoomFactory roomFactory in this.roomFactories)
            {
                // A larger room's factory appears in several cells, so ObjectsCreated keeps it
                // from creating its objects more than once.
                if (roomFactory == null || roomFactory.ObjectsCreated) continue;

                roomFactory.CreateObjects(prefabList);

                // Each factory with a spawn overwrites WorldFactory.PlayerSpawn. The last one in
                // array order wins, with the first index outer and the second inner.
                if (roomFactory.PlayerSpawn != null) this.WorldFactory.PlayerSpawn = roomFactory.PlayerSpawn;
            }
        }

        /// <summary>
        /// Creates all the rooms for this floor factory.
        /// </summary>
        /// <param name="roomPrefab">The prefab for the room.</param>
        /// <param name="listOfUnlockedTriggers">List of triggers that are always unlocked.</param>
        /// <returns>An array with all the rooms.</returns>
        internal Room[,] CreateRooms(PrefabListItem roomPrefab, List<ITriggerUnlocked> listOfUnlockedTriggers)
        {
            Room[,] rooms = new Room[this.roomHorizontalCount, this.roomVerticalCount];

            for (int roomX = 0; roomX < this.roomHorizontalCount; roomX++)
            {
                for (int roomY = 0; roomY < this.roomVerticalCount; roomY++)
                {
                    // Every cell must hold a factory here. Once a factory reports RoomCreated, its
                    // other cells are skipped and stay null in the returned array.
                    if (!this.roomFactories[roomX, roomY].RoomCreated)
                    {
                        rooms[roomX, roomY] = this.roomFactories[roomX, roomY].CreateRoom(roomPrefab, listOfUnlockedTriggers);
                    }
                }
            }

            // Doors and trees are linked in a separate pass, after every factory has had its room
            // created, because linking is handed the whole grid.
            for (int roomX = 0; roomX < this.roomHorizontalCount; roomX++)
            {
                for (int roomY = 0; roomY < this.roomVerticalCount; roomY++)
                {
                    if (!this.roomFactories[roomX, roomY].DoorsLinked)
                    {
                        this.roomFactories[roomX, roomY].LinkRoomDoorsAndTrees(this.roomFactories, listOfUnlockedTriggers);
                    }
                }
            }

            for (int roomX = 0; roomX < this.roomHorizontalCount; roomX++)
            {
                for (int roomY = 0; roomY < this.roomVerticalCount; roomY++)
                {
                    if (!this.roomFactories[roomX, roomY].TriggersLinked)
                    {
                        this.roomFactories[roomX, roomY].LinkTriggerGroups();
                    }
                }
            }

            return rooms;
        }

        #endregion

        #region IEnumerable<RoomFactory> Members

        /// <summary>
        /// This yields every cell in array order, null cells included, and a larger room's factory
        /// once per cell it covers.
        /// </summary>
        public IEnumerator<RoomFactory> GetEnumerator()
        {
            foreach (RoomFactory factory in this.roomFactories)
            {
                yield return factory;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Find all the stairs in all Rooms and create links between them.
        /// </summary>
        internal void LinkStairs(FloorFactory[] floorFactories)
        {
            for (int x = 0; x < this.roomHorizontalCount; x++)
            {
                for (int y = 0; y < this.roomVerticalCount; y++)
                {
                    // Only stairs without a target are handled. The matched stair gets its Target
                    // in the same step, so it is skipped when its own floor is linked.
                    if (this.roomFactories[x, y].Stair != null && this.roomFactories[x, y].Stair.Target == null)
                    {
                        Stair stairTarget = null;
                        bool goingUp = false;

                        // check below if this floor is not 0.
                        if (this.Index > 0)
                        {
                            // Adjacent floors are looked up at the same room index, so
                            // floorFactories must be ordered by Index and neighbouring grids must
                            // be at least as large. The floor below is preferred; if its room has
                            // no stair, the floor above is tried.
                            if (floorFactories[this.Index - 1].roomFactories[x, y] != null)
                            {
                                stairTarget = floorFactories[this.Index - 1].roomFactories[x, y].Stair;
                                goingUp = false;
                            }
                        }

                        // check above if we did not find a target yet.
                        if (stairTarget == null && this.Index + 1 < floorFactories.Length)
                        {
                            if (floorFactories[this.Index + 1].roomFactories[x, y] != null)
                            {
                                stairTarget = floorFactories[this.Index + 1].roomFactories[x, y].Stair;
                                goingUp = true;
                            }
                        }

                        if (stairTarget == null)
                        {
                            string roomIndex = RoomFactory.GetRoomCoordinateName(new Point(x, y));
                            // The stair keeps a null Target, so a later call tries it again.
                            Debug.LogError(string.Format("The stair in room {0}({1}) on floor {2} could not be linked to any other stairs.", roomIndex, new Point(x, y), this.Name));
                        }
                        else
                        {
                            // Both ends point at each other with opposite directions. For example,
                            // linking to the floor below makes this stair GoingUp false and the
                            // lower one true.
                            this.roomFactories[x, y].Stair.GoingUp = goingUp;
                            this.roomFactories[x, y].Stair.Target = stairTarget;

                            stairTarget.Target = this.roomFactories[x, y].Stair;
                            stairTarget.GoingUp = !goingUp;
                        }
                    }
                }
            }
        }
    }
}
