/*
 * Trigger object component of a crystal, with its active time.
 */
namespace World.Components
{
    using Interfaces;

    public class CrystalComponent : TriggerObjectComponent, ICrystal
    {
        public float ActiveTime { get; set; }
    }
}
