/*
 * Room object component of a triggered event: its trigger group and command.
 */
namespace World.Components
{
    using Interfaces;

    public class TriggeredEventComponent : RoomObjectComponent, ITriggeredEvent
    {
        public ITriggerGroup TriggerGroup { get; set; }
        public string Command { get; set; }
    }
}
