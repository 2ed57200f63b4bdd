/*
 * A trigger room object that reads a timer from its tile data and hands it to the crystal
 * component as ActiveTime.
 */
using Core;
using World.Construction;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects
{
    internal class Crystal : BaseTrigger
    {
        private float activeTime;
        internal Crystal(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile)
        {
            // Float division: a timer of 2500 becomes 2.5.
            activeTime = fileTile.Variables["timer"].IntValue/1000f;
        }

        protected override void SetCustomData()
        {
            base.SetCustomData();
            var crystal = (ICrystal)Component;
            crystal.ActiveTime = activeTime;
        }
    }
}
