using System.Collections.Generic;
using UnityEngine;

namespace World.Interfaces
{
    /// <summary>
    /// The triggers, doors, gates and events of a room that share a trigger ID.
    /// </summary>
    public interface ITriggerGroup
    {
        event AllTriggerEvent AllTriggersActivated;
        event AllTriggerEvent AllTriggersDeactivated;

        List<ITriggerObject> TriggerObjects { get; }
        List<GameObject> PortalObjects { get; }
        bool IsAllTriggersOn { get; }
        int GroupID { get; }

        void Reset();
        void ActivateByBomb();
        void ActivateByJennycide();
    }
}
