using UnityEngine;

namespace World.Interfaces
{
    /// <summary>
    /// Something the player changes room through: a door, stair, edge scroll, warp, zone door,
    /// teleport destination or player spawn. Door, Stair, PlayerSpawn and EdgeScroll answer only
    /// for their own type.
    /// </summary>
    public interface ITransportationObject
    {
        IRoomID RoomID { get; }
        TransportationObjectType TransportationType { get; }
        IDoor Door { get; }
        IStair Stair { get; }
        IPlayerSpawn PlayerSpawn { get; }
        IEdgeScroll EdgeScroll { get; }
        ITransportationObject Target { get; }
        Vector2 PlayerTransitionPosition { get; }
        Vector2 PlayerPosition { get; }

        bool SameFloor(ITransportationObject other);
        bool SameZone(ITransportationObject other);
        void SetEdgeScrollPosition(Vector2 transitionStartPosition, Vector2 playerPosition);
    }
}
