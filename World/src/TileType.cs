/*
 * Tile categories; Wall picks a corner member from its image value, otherwise plain Wall.
 */
namespace World
{
    public enum TileType
    {
        None,
        Wall,
        WallCornerRightUp,
        WallCornerUpLeft,
        WallCornerLeftDown,
        WallCornerDownRight,
        BombWall,
        SpikeFloor,
        Stair,
        Door,
        Sand,
        FireBasin,
        Track,
    }
}
