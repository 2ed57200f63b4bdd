/*
 * Reads a chest's prize value from its level tile and copies it onto the spawned chest component
 * when the room object is first created.
 */
using World.Construction;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects {
    internal class Chest : StaticRoomObject {
        private int contents;
        internal Chest(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position) {
            contents = fileTile.Variables["prize"].IntValue;
        }

        protected override void SetCustomData() {
            base.SetCustomData();
            IChest chest = this.Component as IChest;
            chest.Contents = contents;
        }
    }
}
