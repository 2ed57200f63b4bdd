/*
 * A room object with a readable and writable integer Contents value.
 */
namespace World.Interfaces
{
    public interface IChest : IRoomObject, IRoomObjectTransitions
    {
        int Contents { get; set; }
    }
}
