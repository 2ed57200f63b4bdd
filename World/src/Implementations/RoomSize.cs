/*
 * Four room sizes, from one by one up to two by two.
 */
namespace World.Implementations
{
    internal enum RoomSize
    {
        Size1x1,
        Size2x1,
        Size1x2,
        Size2x2
    }
}
