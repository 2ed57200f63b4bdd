/*
 * A room object with an Insane flag and a message identifier.
 */
namespace World.Interfaces
{
    public interface IOldMan : IRoomObject, IRoomObjectTransitions
    {
        bool Insane { get; set; }
        string MessageID { get; set; }
    }
}
