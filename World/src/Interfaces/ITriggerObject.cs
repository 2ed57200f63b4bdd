namespace World.Interfaces
{
    /// <summary>
    /// The component of a pad, torch, fire basin or crystal, holding its trigger.
    /// </summary>
    public interface ITriggerObject
    {
        ITrigger Trigger { get; set; }
    }
}
