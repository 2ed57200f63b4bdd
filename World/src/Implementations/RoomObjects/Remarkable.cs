/*
 * A static room object that reads the tile's message string and passes it to the IRemarkable
 * component as MessageID when custom data is set.
 */
using Core;
using World.Construction;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects
{
    internal class Remarkable : StaticRoomObject
    {
        private string messageID;

        internal Remarkable(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position)
        {
            messageID = fileTile.Variables["message"].StringValue;
        }

        protected override void SetCustomData()
        {
            base.SetCustomData();

            // The cast throws if the component lacks IRemarkable.
            var remark = (IRemarkable)Component;
            remark.MessageID = messageID;
        }
    }
}
