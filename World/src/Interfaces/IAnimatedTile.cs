/*
 * A room object whose animation can be set by name; the property is write-only.
 */
namespace World.Interfaces
{
    public interface IAnimatedTile : IRoomObject, IRoomObjectTransitions
    {
        string Animation { set; }
    }
}
