/*
 * Room object component of a door. It holds the door's links, trigger group, facing, type and
 * target data, and it gives two positions derived from its tile centre: the exact centre for the
 * transition, and one tile inward for where the player ends up.
 */
namespace World.Components
{
    using Core;
    using UnityEngine;
    using Interfaces;

    public class DoorComponent : RoomObjectComponent, IDoor
    {
        public ITransportationObject Me { get; set; }
        public ITransportationObject LinkedDoor { get; set; }
        public ITriggerGroup TriggerGroup { get; set; }
        public Direction Direction { get; set; }
        public DoorType DoorType { get; set; }
        public string TargetZone { get; set; }
        public int WarpID { get; set; }
        public bool IsSolid { get; set; }
        public bool IsAutoSolid { get; set; }

        /// <summary>
        /// Unlike PlayerPosition, this stays on the door tile's centre itself.
        /// </summary>
        public Vector2 PlayerTransitionPosition
        {
            get { return TileCentre; }
        }

        /// <summary>
        /// One tile further into the room: a door facing Right puts the player on its left.
        /// </summary>
        public Vector2 PlayerPosition
        {
            get
            {
                // A door on tile (9, 4) facing Right has TileCentre (9.5, 4.5), so the player
                // stands at (8.5, 4.5).
                switch (Direction)
                {
                    case Direction.Right:
                        return TileCentre + new Vector2(-1, 0);
                    case Direction.Up:
                        return TileCentre + new Vector2(0, -1);
                    case Direction.Left:
                        return TileCentre + new Vector2(1, 0);
                    case Direction.Down:
                        return TileCentre + new Vector2(0, 1);
                    // Any other Direction value leaves the player on the door tile's centre.
                    default:
                        return TileCentre;
                }
            }
        }
    }
}
