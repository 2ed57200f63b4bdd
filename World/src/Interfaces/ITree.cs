/*
 * Declares a tree's room-object component, with a settable version number.
 */
namespace World.Interfaces
{
    public interface ITree : IRoomObject, IRoomObjectTransitions
    {
        int Version { get; set; }
    }
}
