/*
 * Declares one operation that moves the implementer to a given tile.
 */
using UnityEngine;

namespace Core
{
    public interface ITeleportable
    {
        void Teleport(Point tile);
    }
}
