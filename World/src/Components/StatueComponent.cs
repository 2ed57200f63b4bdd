/*
 * Room object component holding a statue's integer image value.
 */
namespace World.Components
{
    using Interfaces;

    public class StatueComponent : RoomObjectComponent, IStatue
    {
        public int Image { get; set; }
    }
}
