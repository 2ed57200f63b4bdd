/*
 * Room object component holding the animation name of an animated tile.
 */
namespace World.Components
{
    using Interfaces;

    public class AnimatedTileComponent : RoomObjectComponent, IAnimatedTile
    {
        public string Animation { get; set; }
    }
}
