/*
 * Declares a sign's room-object component, which carries a settable message ID.
 */
namespace World.Interfaces
{
    public interface ISign : IRoomObject, IRoomObjectTransitions
    {
        string MessageID { get; set; }
    }
}
