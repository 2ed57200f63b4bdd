/*
 * Reads the image number from a decoration's level tile and hands it to the spawned decoration
 * component as its ID once the object is instantiated.
 */
using World.Construction;
using World.Settings;

namespace World.Implementations.RoomObjects {
    internal class Decoration : StaticRoomObject {
        private int id;
        internal Decoration(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position) {
            id = fileTile.Variables["image"].IntValue;
        }

        protected override void SetCustomData() {
            base.SetCustomData();
            Interfaces.IDecoration decoration = this.Component as Interfaces.IDecoration;
            decoration.ID = id;
        }
    }
}
