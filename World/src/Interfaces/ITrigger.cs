/*
 * Declares a trigger that can be activated or deactivated and reports on its group.
 */
namespace World.Interfaces
{
    public interface ITrigger
    {
        bool IsActivated { get; }
        bool IsGroupActivated { get; }
        bool HaveLinkedGates { get; }
        ITriggerGroup Group { get; }

        void Activate();
        void Deactivate();
    }
}
