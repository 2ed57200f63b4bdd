/*
 * Room object component holding a decoration's integer ID value.
 */
namespace World.Components
{
    using Interfaces;

    public class DecorationComponent : RoomObjectComponent, IDecoration
    {
        public int ID { get; set; }
    }
}
