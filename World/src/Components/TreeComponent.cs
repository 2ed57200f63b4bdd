/*
 * Room object component holding a tree's integer version value.
 */
namespace World.Components
{
    using Interfaces;

    public class TreeComponent : RoomObjectComponent, ITree
    {
        public int Version { get; set; }
    }
}
