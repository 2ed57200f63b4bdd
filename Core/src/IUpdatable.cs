/*
 * Describes an object with start and update ordering keys and lifecycle hooks.
 */
using UnityEngine;

namespace Core
{
    public interface IUpdatable
    {
        int UpdateOrder { get; }
        int StartOrder { get; }
        void Initialize();
        void Cleanup();
        void Tick();
        void LateTick();
    }
}
