/*
 * A floor within a zone: its index, active room and tile grids.
 */
using Core;
using UnityEngine;

namespace World.Interfaces
{
    public interface IFloor
    {
        IZone Zone { get; }

        int Index { get; }

        IRoom ActiveRoom { get; }

        MapTile[,] MapTiles { get; }
        int[,] RoomFillValue { get; }
    }
}
