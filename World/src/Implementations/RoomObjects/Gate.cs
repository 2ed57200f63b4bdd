/*
 * Describes a gate whose tag names its trigger. On creation the component receives the trigger
 * group, and is treated as open when the tag equals AlwaysOpen, otherwise as trigger-locked.
 */
using UnityEngine;
using World.Construction;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects {
    internal class Gate : StaticRoomObject {
        internal Gate(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position) {
            TriggerID = fileTile.Variables["tag"].IntValue;
        }

        internal int TriggerID { get; private set; }
        internal ITriggerGroup TriggerGroup { get; set; }

        protected override void SetCustomData() {
            base.SetCustomData();
            var gate = this.Component as IGate;
            gate.TriggerGroup = this.TriggerGroup;
            gate.DoorType = this.TriggerID == Core.Constants.Triggers.AlwaysOpen ? DoorType.Open : DoorType.TriggerLocked;
        }
    }
}
