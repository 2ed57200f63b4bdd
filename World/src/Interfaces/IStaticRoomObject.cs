namespace World.Interfaces
{
    /// <summary>
    /// An object read from the level file, whose component exists while a room holding it does.
    /// </summary>
    public interface IStaticRoomObject
    {
        ObjectType Type { get; }
        IRoomObject CreateObject(IRoom owner);
        void Destroy(IRoom owner);
    }
}
