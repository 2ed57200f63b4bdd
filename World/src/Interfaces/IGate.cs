/*
 * A room object with a trigger group and a door type, both settable.
 */
namespace World.Interfaces
{
    public interface IGate : IRoomObject, IRoomObjectTransitions
    {
        ITriggerGroup TriggerGroup { get; set; }
        DoorType DoorType { get; set; }
    }
}
