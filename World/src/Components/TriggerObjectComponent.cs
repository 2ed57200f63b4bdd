/*
 * Room object component that carries the trigger attached to it.
 */
namespace World.Components
{
    using Interfaces;

    public class TriggerObjectComponent : RoomObjectComponent, ITriggerObject
    {
        public ITrigger Trigger { get; set; }
    }
}
