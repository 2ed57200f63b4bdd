/*
 * Names collision categories as sequential indices from zero, where each name up to
 * TransitionTriggerer matches the CollisionTags flag whose bit position equals its index.
 */
namespace Core.Collision
{
    public enum CollisionGroups
    {
        Player,
        Enemy,
        Wall,
        Door,
        HurtBox,
        PushBlock,
        IceBlock,
        PressurePad,
        Stair,
        FireBasin,
        LockedDoor,
        Crystal,
        Torch,
        Sand,
        IceBullet,
        IceMirror,
        Mirror,
        Solid,
        TeleportTarget,
        Bomb,
        SpikeFloor,
        TeleportBullet,
        BombWall,
        PushblockReserver,
        Pushable,
        EnemyOnlyReserver,
        FireBasinTriggerer,
        EnemyAttacks,
        PlayerAttacks,
        PressurePadTriggerer,
        Reserver,
        TransitionTriggerer,
        /// <summary>
        /// Indices 32 and above have no matching CollisionTags bit, because an int flag set holds
        /// only bits 0 to 31.
        /// </summary>
        zCharacters,
        zSolidObjects,
        zSolidForEnemyAndBlocks,
    }
}
