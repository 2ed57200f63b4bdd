namespace World.Implementations
{
    using Interfaces;

    /// <summary>
    /// Identifies a room; only the World part can reach the room through it.
    /// </summary>
    public class RoomID : IRoomID
    {
        public RoomID(Room room)
        {
            this.Room = room;
        }

        internal Room Room { get; private set; }
    }
}
