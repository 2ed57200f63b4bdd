/*
 * A room object that can spawn the player at a tile in a room.
 */
using Core;

namespace World.Interfaces
{
    public interface IPlayerSpawn : IRoomObject, IRoomObjectTransitions
    {
        void SpawnPlayer(Point tilePosition, IRoom startingRoom);
    }
}
