/*
 * Room object component of a stair, with its links and direction.
 */
namespace World.Components
{
    using UnityEngine;
    using Interfaces;

    public class StairComponent : RoomObjectComponent, IStair
    {
        public ITransportationObject Me { get; set; }
        public ITransportationObject LinkedStair { get; set; }
        public bool GoingUp { get; set; }

        /// <summary>
        /// Both positions are the stair tile's centre, so the player is not moved inward as with
        /// doors.
        /// </summary>
        public Vector2 PlayerTransitionPosition
        {
            get { return TileCentre; }
        }

        public Vector2 PlayerPosition
        {
            get { return TileCentre; }
        }
    }
}
