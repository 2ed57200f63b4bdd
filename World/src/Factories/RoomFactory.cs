/*
 * Builds one room of a floor from the level file tiles gathered into it, in stages that must run
 * in order. AddObject collects tiles, CreateObjects turns them into room objects, and CreateRoom
 * builds the Room and its setup data. LinkRoomDoorsAndTrees then joins the room to its neighbours,
 * and LinkTriggerGroups builds trigger groups. The linking stages read other factories through a
 * shared grid of room cells, where a larger room fills several cells with the same factory, and
 * they use each neighbour's Room. So every room must be created before any linking. Pairs of
 * doors, edge scrolls and trigger groups are joined by whichever room of the pair runs second.
 */
using System.Collections.Generic;

namespace World.Factories
{
    using Core;
    using Core.Utility;
    using Construction;
    using Implementations;
    using Implementations.RoomObjects;
    using Interfaces;
    using Settings;
    using UnityEngine;

    /// <summary>
    /// Factory for creating a room from the level file tiles in its cells.
    /// </summary>
    internal class RoomFactory
    {
        /// <summary>
        /// AddEdgeScroll finds the opposite side as Directions[((int)direction + 2) % 4], which
        /// holds only while each Direction's integer value equals its index here.
        /// </summary>
        private static readonly Direction[] Directions = { Direction.Right, Direction.Up, Direction.Left, Direction.Down };

        private FloorFactory floorFactory;
        private PrefabList prefabList;
        /// <summary>
        /// Set by CreateRoom and read by GetGroup, so trigger linking needs CreateRoom first.
        /// </summary>
        private List<ITriggerUnlocked> listOfUnlockedTriggers;
        private List<FileTile> fileTiles = new List<FileTile>();
        /// <summary>
        /// In file order. CreateRoom copies this list into the room's setup data.
        /// </summary>
        private List<StaticRoomObject> objects = new List<StaticRoomObject>();
        /// <summary>
        /// Neighbour factories search this list to pair their own edge scrolls with these.
        /// </summary>
        private List<EdgeScroll> edgeScrolls = new List<EdgeScroll>();
        /// <summary>
        /// Maps a decoration's tile to its "image" number and is passed to the Room.
        /// </summary>
        private Dictionary<Point, int> decorationTypes = new Dictionary<Point, int>();

        /// <summary>
        /// Initializes a new instance of the RoomFactory class.
        /// </summary>
        /// <param name="roomInfo">The RoomInfo tile, whose "size" is the RoomSize.</param>
        /// <param name="roomIndex">The index of the room's lower-left cell.</param>
        /// <param name="floorFactory">The floor factory that holds this room factory.</param>
        internal RoomFactory(FileTile roomInfo, Point roomIndex, FloorFactory floorFactory)
        {
            this.RoomIndex = roomIndex;
            this.floorFactory = floorFactory;
            // A RoomInfo tile without "size" throws KeyNotFoundException, and a non-integer value
            // throws FormatException. The integer is cast to RoomSize unchecked.
            this.Size = (RoomSize)roomInfo.Variables["size"].IntValue;
            this.ZoneDoors = new List<Door>();
            this.Warps = new List<Warp>();
            this.TeleportDestinations = new List<PlayerSpawn>();
            this.TriggerGroups = new List<TriggerGroup>();
        }

        public Point RoomIndex { get; private set; }
        public RoomSize Size { get; private set; }
        public Room Room { get; private set; }
        public PlayerSpawn PlayerSpawn { get; private set; }
        public Stair Stair { get; private set; }
        public List<Door> ZoneDoors { get; private set; }
        public List<Warp> Warps { get; private set; }
        public List<PlayerSpawn> TeleportDestinations { get; private set; }
        public List<TriggerGroup> TriggerGroups { get; private set; }

        /// <summary>
        /// Each flag is set only as the last step of its stage, so a stage that throws leaves its
        /// flag false.
        /// </summary>
        public bool ObjectsCreated { get; private set; }
        public bool RoomCreated { get; private set; }
        public bool DoorsLinked { get; private set; }
        public bool TriggersLinked { get; private set; }

        private int CellWidth
        {
            // Size2x1 and Size2x2 span two cells across, and every other size spans one. Size2x1
            // is therefore 2 × 10 = 20 tiles wide.
            get { return this.Size == RoomSize.Size2x1 || this.Size == RoomSize.Size2x2 ? 2 : 1; }
        }

        private int CellHeight
        {
            get { return this.Size == RoomSize.Size1x2 || this.Size == RoomSize.Size2x2 ? 2 : 1; }
        }

        /// <summary>
        /// Gets a room's name: a letter for X from A, a number for Y from 1; (1, 2) is "B3".
        /// </summary>
        internal static string GetRoomCoordinateName(Point roomIndex)
        {
            // One character is added to 'A', so only X from 0 to 25 gives a letter from A to Z.
            return (char)('A' + roomIndex.X) + (roomIndex.Y + 1).ToString(Parsing.Culture);
        }

        internal void AddObject(FileTile fileTile)
        {
            this.fileTiles.Add(fileTile);
        }

        /// <summary>
        /// Creates the objects of the room's tiles. A tile whose type has no prefab is skipped.
        /// </summary>
        internal void CreateObjects(PrefabList prefabList)
        {
            // Kept for AddEdgeScroll, which needs the EdgeScroll prefab later.
            this.prefabList = prefabList;
            foreach (FileTile fileTile in this.fileTiles)
            {
                // The RoomInfo tile describes the room itself and was read by the constructor.
                if (fileTile.Type == ObjectType.RoomInfo) continue;

                StaticRoomObject roomObject = ObjectFactory.CreateObject(prefabList, fileTile);
                if (roomObject == null)
                {
                    Debug.LogWarning("No prefab for " + fileTile.Type + " at " + fileTile.Position + " in room " + GetRoomCoordinateName(this.RoomIndex) + ".");
                    continue;
                }

                this.objects.Add(roomObject);
                // A second PlayerSpawn or Stair replaces the first in its property, while both
                // stay in the object list.
                switch (fileTile.Type)
                {
                    case ObjectType.PlayerSpawn:
                        this.PlayerSpawn = (PlayerSpawn)roomObject;
                        break;
                    case ObjectType.TeleportDestination:
                        this.TeleportDestinations.Add((PlayerSpawn)roomObject);
                        break;
                    case ObjectType.Stair:
                        this.Stair = (Stair)roomObject;
                        break;
                    case ObjectType.ZoneDoor:
                        this.ZoneDoors.Add((Door)roomObject);
                        break;
                    case ObjectType.Warp:
                        this.Warps.Add((Warp)roomObject);
                        break;
                    case ObjectType.Decoration:
                        // A Decoration tile must have an "image" variable, or this throws. A later
                        // decoration on the same tile overwrites the earlier one.
                        this.decorationTypes[fileTile.Position] = fileTile.Variables["image"].IntValue;
                        break;
                }
            }

            this.ObjectsCreated = true;
        }

        /// <summary>
        /// Creates the room with its tile types, decorations and wall shadows.
        /// </summary>
        internal Room CreateRoom(PrefabListItem roomPrefab, List<ITriggerUnlocked> listOfUnlockedTriggers)
        {
            // Stored here for GetGroup, which LinkTriggerGroups calls later.
            this.listOfUnlockedTriggers = listOfUnlockedTriggers;
            var tileTypes = new Dictionary<Point, TileType>();
            var walls = new List<Point>();
            foreach (StaticRoomObject roomObject in this.objects)
            {
                // An object's own TileType wins. Otherwise the type falls back to TileTypeOf its
                // object type.
                TileType tileType = roomObject.TileType != TileType.None ? roomObject.TileType : TileTypeOf(roomObject.Type);
                // The first object on a tile sets its type. With a Door followed by Sand on one
                // tile, the tile stays Door.
                if (tileType != TileType.None && !tileTypes.ContainsKey(roomObject.TilePosition)) tileTypes[roomObject.TilePosition] = tileType;
                if (roomObject is Wall) walls.Add(roomObject.TilePosition);
            }

            // A Size2x2 room is 20 × 20 tiles. StaticObjects is a new list, so edge scrolls and
            // neighbours' trees added to it later never enter this.objects.
            RoomSetupData data = new RoomSetupData
            {
                Name = GetRoomCoordinateName(this.RoomIndex),
                Index = this.RoomIndex,
                Width = this.CellWidth * Constants.World.RoomWidth,
                Height = this.CellHeight * Constants.World.RoomHeight,
                StaticObjects = new List<IStaticRoomObject>(this.objects),
                WallShadowMap = this.floorFactory.ZoneFactory.WallShadowMap,
            };
            this.Room = new Room(roomPrefab, tileTypes, this.decorationTypes, data);
            // Runs after the Room exists, using the wall tiles collected above.
            ShadowFactory.FindShadowTypes(walls, this.Room);

            foreach (StaticRoomObject roomObject in this.objects)
            {
                // RoomID comes from the Room just built, so these four object kinds get it only
                // now. Other objects are not given it here.
                if (roomObject is Door) ((Door)roomObject).RoomID = this.Room.RoomID;
                else if (roomObject is Stair) ((Stair)roomObject).RoomID = this.Room.RoomID;
                else if (roomObject is Warp) ((Warp)roomObject).RoomID = this.Room.RoomID;
                else if (roomObject is PlayerSpawn) ((PlayerSpawn)roomObject).RoomID = this.Room.RoomID;
            }

            this.RoomCreated = true;
            return this.Room;
        }

        /// <summary>
        /// Links each door to the door across the room edge, adds an edge scroll on each side that
        /// borders another room, and adds each tree on the room's edge to the room across it.
        /// </summary>
        internal void LinkRoomDoorsAndTrees(RoomFactory[,] roomFactories, List<ITriggerUnlocked> listOfUnlockedTriggers)
        {
            foreach (StaticRoomObject roomObject in this.objects)
            {
                Door door = roomObject as Door;
                // Only plain Door objects are paired, so ZoneDoor is excluded. A door whose Target
                // is already set was paired from the neighbour's side.
                if (door == null || door.Type != ObjectType.Door || door.Target != null) continue;

                // A door at (9, 4) facing Right looks at tile (10, 4), which lies in cell (1, 0).
                // It pairs only with a Door standing exactly on that tile.
                Point next = Step(door.TilePosition, door.Direction);
                RoomFactory other = At(roomFactories, Position.ToRoomIndex(next));
                // A tile outside the grid, an empty cell, or a tile still inside this room gives
                // no door across.
                Door across = other == null || other == this ? null : (Door)other.objects.Find(o => o is Door && o.Type == ObjectType.Door && o.TilePosition == next);
                if (across == null)
                {
                    // The door is left without a Target, and linking goes on.
                    Debug.LogError(string.Format("The door at {0} in room {1} on floor {2} has no door across the room edge.", door.TilePosition, this.Room.Data.Name, this.floorFactory.Name));
                    continue;
                }

                door.Target = across;
                across.Target = door;
            }

            // Every cell of a larger room is checked on all four sides. For a 2x1 room at (0, 0),
            // the right side of cell (0, 0) leads into this same room, and AddEdgeScroll skips it.
            for (int x = 0; x < this.CellWidth; x++)
            {
                for (int y = 0; y < this.CellHeight; y++)
                {
                    Point cell = new Point(this.RoomIndex.X + x, this.RoomIndex.Y + y);
                    foreach (Direction direction in Directions)
                        this.AddEdgeScroll(roomFactories, cell, direction);
                }
            }

            // A tree next to a room edge is also added to the neighbouring room's objects. The
            // Contains check adds it once, even when several directions reach the same room. This
            // reads other.Room, so the neighbour's CreateRoom must have run.
            foreach (StaticRoomObject roomObject in this.objects)
            {
                if (!(roomObject is Tree)) continue;

                foreach (Direction direction in Directions)
                {
                    RoomFactory other = At(roomFactories, Position.ToRoomIndex(Step(roomObject.TilePosition, direction)));
                    if (other != null && other != this && !other.Room.Data.StaticObjects.Contains(roomObject)) other.Room.Data.StaticObjects.Add(roomObject);
                }
            }

            this.DoorsLinked = true;
        }

        /// <summary>
        /// Makes one trigger group for each trigger ID of the room's doors, gates, events and
        /// triggers, and connects the groups of doors that lead to each other.
        /// </summary>
        internal void LinkTriggerGroups()
        {
            // Local to this call, so the same trigger ID in another room gets a separate group.
            var groups = new Dictionary<int, TriggerGroup>();
            foreach (StaticRoomObject roomObject in this.objects)
            {
                if (roomObject is Door)
                {
                    ((Door)roomObject).TriggerGroup = this.GetGroup(groups, ((Door)roomObject).TriggerID);
                }
                else if (roomObject is Gate)
                {
                    // The gate's group is marked as having linked gates.
                    Gate gate = (Gate)roomObject;
                    gate.TriggerGroup = this.GetGroup(groups, gate.TriggerID);
                    ((TriggerGroup)gate.TriggerGroup).HaveLinkedGates = true;
                }
                else if (roomObject is TriggeredEvent)
                {
                    ((TriggeredEvent)roomObject).TriggerGroup = this.GetGroup(groups, ((TriggeredEvent)roomObject).TriggerID);
                }
                else if (roomObject is BaseTrigger)
                {
                    ((BaseTrigger)roomObject).Trigger = new Trigger(this.GetGroup(groups, ((BaseTrigger)roomObject).TriggerID));
                }
            }

            // The door across is in a room linked earlier when its group is already set.
            foreach (StaticRoomObject roomObject in this.objects)
            {
                // The door across is linked only when its room ran first. Then this room connects
                // both groups, and the other room found a null group and skipped the pair.
                Door door = roomObject as Door;
                Door across = door == null ? null : door.Target as Door;
                // Only doors that point at each other are connected.
                if (across == null || across.Target != door || across.TriggerGroup == null) continue;

                TriggerGroup group = (TriggerGroup)door.TriggerGroup;
                TriggerGroup acrossGroup = (TriggerGroup)across.TriggerGroup;
                // Two doors in this room that share a group and lead into one shared group across
                // would otherwise connect the groups twice.
                if (group.ConnectedGroups.Contains(acrossGroup)) continue;

                group.AddConnectedGroup(acrossGroup);
                acrossGroup.AddConnectedGroup(group);
            }

            this.TriggersLinked = true;
        }

        private TriggerGroup GetGroup(Dictionary<int, TriggerGroup> groups, int triggerID)
        {
            TriggerGroup group;
            // Objects of one room with the same trigger ID share one group.
            if (groups.TryGetValue(triggerID, out group)) return group;

            // A group starts unlocked for ID 0 (AlwaysOpen), or when a saved unlock record matches
            // its ID, zone name, floor index and the room's lower-left cell X and Y.
            bool unlocked = triggerID == Constants.Triggers.AlwaysOpen || this.listOfUnlockedTriggers.Exists(t =>
                t.TriggerID == triggerID && t.ZoneName == this.floorFactory.ZoneFactory.Name && t.FloorIndex == this.floorFactory.Index &&
                t.RoomX == this.RoomIndex.X && t.RoomY == this.RoomIndex.Y);
            // The third argument is true only for the BombableDoor ID.
            group = new TriggerGroup(triggerID, unlocked, triggerID == Constants.Triggers.BombableDoor);
            // Needs this.Room, so CreateRoom must have run.
            group.RoomID = this.Room.RoomID;
            groups[triggerID] = group;
            // Also kept in TriggerGroups for callers outside this class.
            this.TriggerGroups.Add(group);
            return group;
        }

        /// <summary>
        /// Adds an edge scroll on the cell's side, when another room lies across it, and links it
        /// to that room's edge scroll facing back.
        /// </summary>
        private void AddEdgeScroll(RoomFactory[,] roomFactories, Point cell, Direction direction)
        {
            Point neighbour = Step(cell, direction);
            RoomFactory other = At(roomFactories, neighbour);
            // No scroll is added where the grid ends, where a cell is empty, or where the side
            // leads into this same room.
            if (other == null || other == this) return;

            // The lower-left tile of this cell. The middle is 5 tiles in on each axis.
            Point origin = Position.ToTilePositionFromRoom(cell);
            Point middle = new Point(origin.X + Constants.World.RoomWidth / 2, origin.Y + Constants.World.RoomHeight / 2);
            // For cell (1, 0), the scroll tile is (19, 5) for Right, (10, 5) for Left, (15, 9) for
            // Up and (15, 0) for Down.
            Point tile = direction == Direction.Right || direction == Direction.Left
                ? new Point(direction == Direction.Right ? origin.X + Constants.World.RoomWidth - 1 : origin.X, middle.Y)
                : new Point(middle.X, direction == Direction.Up ? origin.Y + Constants.World.RoomHeight - 1 : origin.Y);
            EdgeScroll edgeScroll = new EdgeScroll(this.prefabList[ObjectType.EdgeScroll], tile, direction);
            // Width and Height are the whole room's, not one cell's.
            edgeScroll.Width = this.Room.Data.Width;
            edgeScroll.Height = this.Room.Data.Height;
            edgeScroll.RoomID = this.Room.RoomID;
            // Added to the room's list, not to this.objects, so the room creates the scroll but
            // trigger linking never sees it.
            this.Room.Data.StaticObjects.Add(edgeScroll);
            this.edgeScrolls.Add(edgeScroll);

            Direction back = Directions[((int)direction + 2) % 4];
            // The neighbour's scroll on the opposite side is found only if that factory ran first.
            // Otherwise the neighbour finds this scroll when its own turn comes.
            EdgeScroll facing = other.edgeScrolls.Find(e => e.Direction == back && Position.ToRoomIndex(e.TilePosition) == neighbour);
            if (facing == null) return;

            // The link is set both ways in one place.
            edgeScroll.Target = facing;
            facing.Target = edgeScroll;
        }

        /// <summary>
        /// Gets the room factory of a cell, or null outside the grid.
        /// </summary>
        private static RoomFactory At(RoomFactory[,] roomFactories, Point cell)
        {
            // Dimension 0 of the grid is X and dimension 1 is Y.
            bool inside = cell.X >= 0 && cell.X < roomFactories.GetLength(0) && cell.Y >= 0 && cell.Y < roomFactories.GetLength(1);
            // A cell inside the grid with no room also gives null, which every caller checks.
            return inside ? roomFactories[cell.X, cell.Y] : null;
        }

        private static Point Step(Point point, Direction direction)
        {
            // Up adds to Y, matching rooms whose origin is their lower-left tile.
            switch (direction)
            {
                case Direction.Right: return new Point(point.X + 1, point.Y);
                case Direction.Up: return new Point(point.X, point.Y + 1);
                case Direction.Left: return new Point(point.X - 1, point.Y);
                case Direction.Down: return new Point(point.X, point.Y - 1);
                // Any other Direction value returns the point unchanged.
                default: return point;
            }
        }

        /// <summary>
        /// Used only when an object sets no TileType of its own. Every type not listed here maps to
        /// None and leaves its tile unmarked.
        /// </summary>
        private static TileType TileTypeOf(ObjectType type)
        {
            switch (type)
            {
                case ObjectType.Door: return TileType.Door;
                case ObjectType.Stair: return TileType.Stair;
                case ObjectType.SpikeFloor: return TileType.SpikeFloor;
                case ObjectType.Sand: return TileType.Sand;
                case ObjectType.BombBlock: return TileType.BombWall;
                case ObjectType.TriggerFireBasin: return TileType.FireBasin;
                case ObjectType.Track: return TileType.Track;
                default: return TileType.None;
            }
        }
    }
}
