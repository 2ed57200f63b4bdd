/*
 * Room object component holding the message ID a sign shows.
 */
namespace World.Components
{
    using Interfaces;

    public class SignComponent : RoomObjectComponent, ISign
    {
        public string MessageID { get; set; }
    }
}
