/*
 * A room object whose light color, intensity and radius are write-only.
 */
using UnityEngine;

namespace World.Interfaces
{
    public interface ILightBlock : IRoomObject, IRoomObjectTransitions
    {
        Color Color { set; }
        int Intensity { set; }
        int Radius { set; }
    }
}
