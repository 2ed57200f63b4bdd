using World.Construction;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects
{
    /// <summary>
    /// A pad, torch, fire basin or crystal. "tag" names its trigger group; the Trigger is set when
    /// the room's trigger groups are linked.
    /// </summary>
    internal class BaseTrigger : StaticRoomObject
    {
        private ITriggerObject triggerObject;

        internal BaseTrigger(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position)
        {
            TriggerID = fileTile.Variables["tag"].IntValue;
        }

        internal int TriggerID { get; private set; }
        internal Trigger Trigger { get; set; }

        /// <summary>
        /// Hands the trigger to the component, and the component to the group.
        /// </summary>
        protected override void SetCustomData()
        {
            base.SetCustomData();
            triggerObject = (ITriggerObject)Component;
            triggerObject.Trigger = Trigger;
            Trigger.Group.TriggerObjects.Add(triggerObject);
        }

        protected override void CustomDestroy()
        {
            base.CustomDestroy();
            Trigger.Group.TriggerObjects.Remove(triggerObject);
            triggerObject = null;
        }
    }
}
