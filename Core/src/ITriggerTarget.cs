/*
 * Describes a target with a trigger ID, an unlocked state and an unlock action.
 */
using UnityEngine;

namespace Core
{
    public interface ITriggerTarget
    {
        int TriggerID { get;set; }
        bool IsUnlocked { get;set; }
        void Unlock();
    }
}
