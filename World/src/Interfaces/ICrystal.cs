/*
 * A trigger room object with a float ActiveTime, which Crystal sets.
 */
using Core;
using UnityEngine;

namespace World.Interfaces
{
    public interface ICrystal : ITriggerObject , IRoomObject, IRoomObjectTransitions
    {
        float ActiveTime { get; set; }
    }
}
