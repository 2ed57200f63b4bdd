/*
 * A static room object that reads the tile's message string and passes it to the ISign component
 * as MessageID when custom data is set.
 */
using Core;
using World.Construction;
using World.Implementations;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects
{
    internal class Sign : StaticRoomObject
    {
        private string messageID;

        internal Sign(PrefabListItem prefab , FileTile fileTile) : base(prefab, fileTile.Position)
        {
            messageID = fileTile.Variables["message"].StringValue;
        }

        protected override void SetCustomData()
        {
            base.SetCustomData();

            // The cast throws if the component lacks ISign.
            var sign = (ISign)Component;
            sign.MessageID = messageID;
        }
    }
}
