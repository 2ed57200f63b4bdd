/*
 * Room object component holding a chest's contents as an integer.
 */
namespace World.Components
{
    using Interfaces;

    public class ChestComponent : RoomObjectComponent, IChest
    {
        public int Contents { get; set; }
    }
}
