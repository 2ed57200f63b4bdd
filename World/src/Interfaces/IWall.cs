/*
 * Declares a wall's room-object component, with a settable sprite index.
 */
namespace World.Interfaces
{
    public interface IWall : IRoomObject, IRoomObjectTransitions
    {
        int SpriteIndex { get; set; }
    }
}
