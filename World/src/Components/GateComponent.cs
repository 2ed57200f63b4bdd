/*
 * Room object component of a gate, with its trigger group and door type.
 */
namespace World.Components
{
    using Interfaces;

    public class GateComponent : RoomObjectComponent, IGate
    {
        public ITriggerGroup TriggerGroup { get; set; }
        public DoorType DoorType { get; set; }
    }
}
