/*
 * Four room sizes, matching RoomSize member for member by name.
 */
namespace World
{
    public enum RoomType
    {
        Size1x1,
        Size2x1,
        Size1x2,
        Size2x2
    }
}
