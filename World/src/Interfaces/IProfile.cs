/*
 * Answers whether a trigger, located by zone, floor and room, is unlocked.
 */
namespace World.Interfaces
{
    public interface IProfile
    {
        bool IsTriggerUnlocked(int triggerID, string zoneName, int floorIndex, int roomX, int roomY);
    }
}
