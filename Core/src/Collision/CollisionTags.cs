/*
 * Gives each collision category its own bit, so several categories fit in one int mask and are
 * tested with bitwise operations.
 */
using System;
using UnityEngine;

namespace Core.Collision
{
    [Flags]
    public enum CollisionTags
    {
        NoCollision = 0x0,
        /// <summary>
        /// All uses bit 31, the same value as TransitionTriggerer. The unchecked cast is required
        /// because 0x80000000 is beyond int's positive range, so it becomes negative.
        /// </summary>
        All = unchecked((int)0x80000000),
        Player = 0x1,
        Enemy = 0x2,
        Wall = 0x4,
        Door = 0x8,
        HurtBox = 0x10,
        PushBlock = 0x20,
        IceBlock = 0x40,
        PressurePad = 0x80,
        Stair = 0x100,
        FireBasin = 0x200,
        LockedDoor = 0x400,
        Crystal = 0x800,
        Torch = 0x1000,
        Sand = 0x2000,
        IceBullet = 0x4000,
        IceMirror = 0x8000,
        Mirror = 0x10000,
        Solid = 0x20000,
        TeleportTarget = 0x40000,
        Bomb = 0x80000,
        SpikeFloor = 0x100000,
        TeleportBullet = 0x200000,
        BombWall = 0x400000,
        PushblockReserver = 0x800000,
        Pushable = 0x1000000,
        EnemyOnlyReserver = 0x2000000,
        FireBasinTriggerer = 0x4000000,
        EnemyAttacks = 0x8000000,
        PlayerAttacks = 0x10000000,
        PressurePadTriggerer = 0x20000000,
        Reserver = 0x40000000,
        /// <summary>
        /// Bit 31 is the last bit an int flag can hold.
        /// </summary>
        TransitionTriggerer = unchecked((int)0x80000000),
    }
}
