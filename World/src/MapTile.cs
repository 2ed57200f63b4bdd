/*
 * Map tile kinds with explicit values: Null is -1, Solid is 0, then the edge and corner pieces
 * count up from Left.
 */
namespace World
{
    public enum MapTile
    {
        Null = -1,
        Solid = 0,

        /// <summary>
        /// Left is 1, so the following members run up to InnerTopRight at 12.
        /// </summary>
        Left = 1,
        Bottom,
        Right,
        Top,
        TopRight,
        TopLeft,
        BottomLeft,
        BottomRight,
        InnerTopLeft,
        InnerBottomLeft,
        InnerBottomRight,
        InnerTopRight,

        #region Not Imported
        /// <summary>
        /// Values jump to 52 here; nothing from 13 to 51 is named.
        /// </summary>
        DoorHorizontal = 52,
        DoorVertical = 53,

        LockedDoorHorizontal = 54,
        LockedDoorVertical = 55,

        BombDoorHorizontal = 56,
        BombDoorVertical = 57,

        Block = 58,

        Spikes = 59,

        Sand = 60,

        Item = 61,

        StairUp = 62,
        StairDown = 63,

        Portal = 64,

        Sky = 65,

        DoorConnectionHorizontal = 66,
        DoorConnectionVertical = 67,

        Gold = 68,

        HiddenSwamp1x3 = 69,
        HiddenSwamp3x4 = 70,
        HiddenSwamp5x3 = 71,
        HiddenSwamp5x5 = 72,
        HiddenSwamp7x5 = 73,

        HiddenEast7x4 = 74,
        HiddenEast5x3 = 75,
        HiddenEast4x5 = 76,
        HiddenEast3x5 = 77,
        HiddenEast2x4 = 78,

        HiddenWest2x4 = 79,
        HiddenWest2x5 = 80,
        HiddenWest4x5 = 81,
        HiddenWest5x6 = 82,
        HiddenWest6x5 = 83,

        #endregion

        /// <summary>
        /// Follows HiddenWest6x5 at 83, so Num is 84, not the count of members.
        /// </summary>
        Num,
    }
}
