/*
 * Declares a statue's room-object component, with a settable image number.
 */
namespace World.Interfaces
{
    public interface IStatue : IRoomObject, IRoomObjectTransitions
    {
        int Image { get; set; }
    }
}
