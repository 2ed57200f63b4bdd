namespace World.Interfaces
{
    /// <summary>
    /// Identifies a room without giving access to it.
    /// </summary>
    public interface IRoomID
    {
    }
}
