/*
 * Room object component of an edge scroll: its own and linked transport objects, its facing, and
 * its room size.
 */
namespace World.Components
{
    using Core;
    using Interfaces;

    public class EdgeScrollComponent : RoomObjectComponent, IEdgeScroll
    {
        public ITransportationObject Me { get; set; }
        public ITransportationObject LinkedObject { get; set; }
        public Direction Direction { get; set; }
        public int RoomWidth { get; set; }
        public int RoomHeight { get; set; }
    }
}
