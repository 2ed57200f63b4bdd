/*
 * Declares the world that callers drive once it is built. It exposes named entry points, the
 * active zone, floor and room, and the tileset. It also offers room changes, restarts and tile
 * queries on the current room. AddObject takes IWorldObject instances, the kind told of each room
 * change.
 */
using Core;
using UnityEngine;

namespace World.Interfaces
{
    /// <summary>
    /// The built world: room changes and queries on the active room.
    /// </summary>
    public interface IWorld
    {
        float TimeForLoadingPerFrame { get; }
        ITransportationObject LastUsedEntryObject { get; }
        ITransportationObject ItanDoor { get; }
        ITransportationObject ItanTeleportDoor { get; }
        ITransportationObject ItanBackyard { get; }
        ITransportationObject TempleStart { get; }
        ITransportationObject VolcanoStart { get; }
        ITransportationObject ForestStart { get; }
        Texture2D RoomMeshTileset { get; }
        IZone ActiveZone { get; }
        IFloor ActiveFloor { get; }
        IRoom ActiveRoom { get; }
        /// <summary>
        /// Gives the active room only as an IRoomID, which SameFloor and SameZone below compare
        /// without exposing the room itself.
        /// </summary>
        IRoomID ActiveRoomID { get; }
        IItansShoppe ItansShoppe { get; set; }
        int ActiveTilesetIndex { get; }
        bool WaitingForRender { get; }
        bool TransitionActive { get; }

        void AddObject(IWorldObject obj);
        void RemoveObject(IWorldObject obj);
        void ChangeRoom(ITransportationObject triggeredObject);
        void RestartRoom(bool ignoreEffects = false);
        void Tick();

        bool SameFloor(IRoomID x, IRoomID y);
        bool SameZone(IRoomID x, IRoomID y);

        TileType GetTileTypeAtNextRoom(Point tilePosition);
        void SetTileTypeAt(Point tilePosition, TileType type);
        TileType GetTileTypeAt(Point tilePosition);
        /// <summary>
        /// Same query as the Point overload, with the tile coordinates given as two ints.
        /// </summary>
        TileType GetTileTypeAt(int tileX, int tileY);
        int GetDecorationTypeAt(int x, int y);
        int GetDecorationTypeAt(Point tilePosition);
        /// <summary>
        /// One overload takes a position in world units, the other a tile position.
        /// </summary>
        bool InsideCurrentRoom(Vector2 worldPosition);
        bool InsideCurrentRoom(Point tilePosition);
    }
}
