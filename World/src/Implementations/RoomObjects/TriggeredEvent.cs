/*
 * Describes a triggered event: the tile supplies a trigger number (tag) and a command string
 * (stringtag). On creation the trigger group and command are passed to the spawned component;
 * TriggerID itself is not passed.
 */
using World.Construction;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects {
    internal class TriggeredEvent : StaticRoomObject {
        private string command;
        internal TriggeredEvent(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position) {
            TriggerID = fileTile.Variables["tag"].IntValue;
            command = fileTile.Variables["stringtag"].StringValue;
        }

        internal int TriggerID { get; private set; }
        internal ITriggerGroup TriggerGroup { get; set; }

        protected override void SetCustomData() {
            base.SetCustomData();
            var triggeredEvent = this.Component as ITriggeredEvent;
            triggeredEvent.TriggerGroup = this.TriggerGroup;
            triggeredEvent.Command = this.command;
        }
    }
}
