using System.Collections.Generic;

namespace World.Implementations
{
    using Core;
    using Factories;
    using Interfaces;

    /// <summary>
    /// A floor of a zone: its rooms by the index of their lower-left cell, and its map.
    /// </summary>
    public class Floor : IFloor
    {
        /// <summary>
        /// Unlocks the trigger groups that the profile names.
        /// </summary>
        internal Floor(Room[,] rooms, int index, int tilesetIndex, FloorFactory floorFactory, IProfile profile)
        {
            this.Rooms = rooms;
            this.Index = index;
            this.TilesetIndex = tilesetIndex;
            this.MapTiles = new MapTile[rooms.GetLength(0), rooms.GetLength(1)];
            this.RoomFillValue = new int[rooms.GetLength(0), rooms.GetLength(1)];

            int number = 0;
            for (int x = 0; x < rooms.GetLength(0); x++)
            {
                for (int y = 0; y < rooms.GetLength(1); y++)
                {
                    // A larger room's other cells come after its lower-left one, which has filled them.
                    if (this.RoomFillValue[x, y] == 0) this.MapTiles[x, y] = MapTile.Null;
                    if (rooms[x, y] == null) continue;

                    rooms[x, y].Floor = this;
                    this.Fill(rooms[x, y].Data, ++number);
                }
            }

            // The floor factory gives a larger room's factory once for each of its cells.
            foreach (RoomFactory roomFactory in new HashSet<RoomFactory>(floorFactory))
            {
                foreach (TriggerGroup group in roomFactory.TriggerGroups)
                {
                    if (profile.IsTriggerUnlocked(group.GroupID, floorFactory.ZoneFactory.Name, index, roomFactory.RoomIndex.X, roomFactory.RoomIndex.Y))
                        group.IsAllTriggersOn = true;
                }
            }
        }

        public int Index { get; private set; }
        public int TilesetIndex { get; private set; }
        public Room[,] Rooms { get; private set; }
        public Zone Zone { get; internal set; }

        IZone IFloor.Zone
        {
            get { return this.Zone; }
        }

        /// <summary>
        /// Gets the active room's component while the active room is on this floor, else null.
        /// </summary>
        public IRoom ActiveRoom
        {
            get
            {
                Room active = this.Zone.World.ActiveInternalRoom;
                return active != null && active.Floor == this ? active.RoomComponent : null;
            }
        }

        /// <summary>
        /// Gets, for each room cell, from which sides the same room goes on.
        /// </summary>
        public MapTile[,] MapTiles { get; private set; }

        /// <summary>
        /// Gets, for each room cell, the number of the room covering it, from 1; 0 where none.
        /// </summary>
        public int[,] RoomFillValue { get; private set; }

        private void Fill(RoomSetupData room, int number)
        {
            int width = room.Width / Constants.World.RoomWidth;
            int height = room.Height / Constants.World.RoomHeight;
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    this.RoomFillValue[room.Index.X + x, room.Index.Y + y] = number;
                    this.MapTiles[room.Index.X + x, room.Index.Y + y] = MapTileOf(x, y, width, height);
                }
            }
        }

        private static MapTile MapTileOf(int x, int y, int width, int height)
        {
            if (width == 1 && height == 1) return MapTile.Solid;
            if (height == 1) return x == 0 ? MapTile.Left : MapTile.Right;
            if (width == 1) return y == 0 ? MapTile.Bottom : MapTile.Top;
            if (y == 0) return x == 0 ? MapTile.BottomLeft : MapTile.BottomRight;
            return x == 0 ? MapTile.TopLeft : MapTile.TopRight;
        }
    }
}
