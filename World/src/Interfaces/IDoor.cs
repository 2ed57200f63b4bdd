/*
 * The door component contract: it links to its own transportation object and a partner, holds
 * direction, type, trigger group, zone and warp data, and reports player positions read-only.
 */
using Core;
using UnityEngine;

namespace World.Interfaces
{
    public interface IDoor : IRoomObject, IRoomObjectTransitions
    {
        ITransportationObject Me { get; set; }
        ITransportationObject LinkedDoor { get; set; }
        ITriggerGroup TriggerGroup { get; set; }
        Direction Direction { get; set; }
        DoorType DoorType { get; set; }
        Vector2 PlayerTransitionPosition { get; }
        Vector2 PlayerPosition { get; }
        string TargetZone { get; set; }
        int WarpID { get; set; }
        bool IsSolid { get; set; }
        bool IsAutoSolid { get; set; }
    }
}
