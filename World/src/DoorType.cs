/*
 * Enumerates door kinds with fixed integer values, Open being zero.
 */
namespace World
{
    public enum DoorType
    {
        Open = 0,
        TriggerLocked = 1,
        MonsterLocked = 2,
        Bombable = 3,
        Zone = 4,
        TeleportDestination = 5,
        Warp = 6
    }
}
