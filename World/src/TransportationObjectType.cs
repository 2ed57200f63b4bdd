/*
 * Kinds of transportation object; EdgeScroll and Warp each report their own member.
 */
namespace World
{
    public enum TransportationObjectType
    {
        None,
        Door,
        ZoneDoor,
        Stair,
        EdgeScroll,
        TeleportDestination,
        Warp,
        PlayerSpawn,
    }
}
