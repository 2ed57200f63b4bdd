using Core;
using UnityEngine;

namespace World.Interfaces
{
    /// <summary>
    /// The component of an object placed in a room.
    /// </summary>
    public interface IRoomObject : IRoomObjectTransitions
    {
        Transform Transform { get; }
        void CreateVisuals(Point tile, IRoom owner);
        void DestroyVisuals(IRoom owner);
    }
}
