/*
 * A room object given a cutscene identifier string; the property is write-only.
 */
namespace World.Interfaces
{
    public interface ICutTrigger : IRoomObject, IRoomObjectTransitions
    {
        string CutsceneID { set; }
    }
}
