/*
 * Maps a level file tile to the room object class for its type, giving each class the tile's
 * prefab and the file tile, which holds its position and variables. Several object types share one
 * class. RoomFactory later picks objects out by their type and casts them to these classes, so the
 * two mappings must stay in step.
 */
namespace World.Construction
{
    using Implementations;
    using Implementations.RoomObjects;
    using Settings;

    /// <summary>
    /// Creates the room object for a level file tile.
    /// </summary>
    internal static class ObjectFactory
    {
        /// <summary>
        /// Returns null when the prefab list has no prefab for the tile's type.
        /// </summary>
        internal static StaticRoomObject CreateObject(PrefabList prefabList, FileTile fileTile)
        {
            // The prefab list is indexed by object type. RoomFactory.CreateObjects logs a warning
            // for a null result and skips the tile.
            PrefabListItem prefab = prefabList[fileTile.Type];
            if (prefab == null) return null;

            // Door and ZoneDoor both become Door. TriggerPad, TriggerTorch and TriggerFireBasin
            // become BaseTrigger. PlayerSpawn and TeleportDestination become PlayerSpawn.
            // RoomFactory casts ZoneDoor to Door and TeleportDestination to PlayerSpawn, so those
            // pairs depend on this grouping.
            switch (fileTile.Type)
            {
                case ObjectType.Wall:
                    return new Wall(prefab, fileTile);
                case ObjectType.Statue:
                    return new Statue(prefab, fileTile);
                case ObjectType.Door:
                case ObjectType.ZoneDoor:
                    return new Door(prefab, fileTile);
                case ObjectType.Gate:
                    return new Gate(prefab, fileTile);
                case ObjectType.Chest:
                    return new Chest(prefab, fileTile);
                case ObjectType.Sign:
                    return new Sign(prefab, fileTile);
                case ObjectType.Tree:
                    return new Tree(prefab, fileTile);
                case ObjectType.AnimatedTile:
                    return new AnimatedTile(prefab, fileTile);
                case ObjectType.TriggeredEvent:
                    return new TriggeredEvent(prefab, fileTile);
                case ObjectType.CutTrigger:
                    return new CutTrigger(prefab, fileTile);
                case ObjectType.Remarkable:
                    return new Remarkable(prefab, fileTile);
                case ObjectType.Decoration:
                    return new Decoration(prefab, fileTile);
                case ObjectType.TriggerCrystal:
                    return new Crystal(prefab, fileTile);
                case ObjectType.TriggerPad:
                case ObjectType.TriggerTorch:
                case ObjectType.TriggerFireBasin:
                    return new BaseTrigger(prefab, fileTile);
                case ObjectType.PlayerSpawn:
                case ObjectType.TeleportDestination:
                    return new PlayerSpawn(prefab, fileTile);
                case ObjectType.Stair:
                    return new Stair(prefab, fileTile);
                case ObjectType.Warp:
                    return new Warp(prefab, fileTile);
                // Every other type becomes a plain StaticRoomObject. It gets only the tile
                // position, so that tile's variables are not read.
                default:
                    return new StaticRoomObject(prefab, fileTile.Position);
            }
        }
    }
}
