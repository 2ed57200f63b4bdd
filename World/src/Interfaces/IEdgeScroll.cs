/*
 * The edge-scroll component contract, holding its own transportation object, a linked one, a
 * direction and room dimensions.
 */
using Core;
using UnityEngine;

namespace World.Interfaces
{
    public interface IEdgeScroll : IRoomObject, IRoomObjectTransitions
    {
        ITransportationObject Me { get; set; }
        ITransportationObject LinkedObject { get; set; }
        Direction Direction { get; set; }
        int RoomWidth { get; set; }
        int RoomHeight { get; set; }
    }
}
