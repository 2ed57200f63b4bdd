namespace World.Interfaces
{
    /// <summary>
    /// Runs its command when its trigger group turns on.
    /// </summary>
    public interface ITriggeredEvent : IRoomObject, IRoomObjectTransitions
    {
        ITriggerGroup TriggerGroup { get; set; }
        string Command { get; set; }
    }
}
