/*
 * Declares a stair's room-object component, holding its own transportation object, the stair it
 * links to, and whether it goes up.
 */
using UnityEngine;

namespace World.Interfaces
{
    public interface IStair : IRoomObject, IRoomObjectTransitions
    {
        ITransportationObject Me { get; set; }
        ITransportationObject LinkedStair { get; set; }
        bool GoingUp { get; set; }
        Vector2 PlayerTransitionPosition { get; }
        Vector2 PlayerPosition { get; }
    }
}
