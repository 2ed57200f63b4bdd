/*
 * Room object component naming the cutscene its trigger starts.
 */
namespace World.Components
{
    using Interfaces;

    public class CutTriggerComponent : RoomObjectComponent, ICutTrigger
    {
        public string CutsceneID { get; set; }
    }
}
