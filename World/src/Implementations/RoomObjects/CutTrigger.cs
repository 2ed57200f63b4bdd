/*
 * A static room object carrying the tile's tag string, which it passes to the ICutTrigger
 * component as CutsceneID once custom data is set.
 */
using Core;
using World.Construction;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects
{
    internal class CutTrigger : StaticRoomObject
    {
        private string cutsceneID;

        internal CutTrigger(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position)
        {
            cutsceneID = fileTile.Variables["tag"].StringValue;
        }

        protected override void SetCustomData()
        {
            base.SetCustomData();

            // Throws InvalidCastException if the component lacks ICutTrigger.
            var trigger = (ICutTrigger)Component;
            trigger.CutsceneID = cutsceneID;
        }
    }
}
