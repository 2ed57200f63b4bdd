/*
 * Room object component holding a wall's sprite index value.
 */
namespace World.Components
{
    using Interfaces;

    public class WallComponent : RoomObjectComponent, IWall
    {
        public int SpriteIndex { get; set; }
    }
}
