/*
 * Room object component holding the message ID of a remarkable object.
 */
namespace World.Components
{
    using Interfaces;

    public class RemarkableComponent : RoomObjectComponent, IRemarkable
    {
        public string MessageID { get; set; }
    }
}
