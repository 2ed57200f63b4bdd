/*
 * A room object exposing a readable and writable IsSlash flag.
 */
namespace World.Interfaces
{
    public interface IMirror : IRoomObject, IRoomObjectTransitions
    {
        bool IsSlash { get; set; }
    }
}
