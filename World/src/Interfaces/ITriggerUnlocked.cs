namespace World.Interfaces
{
    /// <summary>
    /// A trigger group that starts unlocked: its ID and the room it is in.
    /// </summary>
    public interface ITriggerUnlocked
    {
        int TriggerID { get; }
        string ZoneName { get; }
        int FloorIndex { get; }
        int RoomX { get; }
        int RoomY { get; }
    }
}
