/*
 * A room object receiving a message identifier, write-only; Remarkable sets it.
 */
namespace World.Interfaces
{
    public interface IRemarkable : IRoomObject, IRoomObjectTransitions
    {
        string MessageID { set; }
    }
}
