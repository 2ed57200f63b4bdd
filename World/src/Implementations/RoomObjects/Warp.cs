/*
 * A room object for a warp, exposed as an ITransportationObject of type Warp and backed by an
 * IDoor component. Its destination number comes from the tile's destination variable, and
 * WorldFactory pairs warps that share that number through the Target setter. SetCustomData
 * configures the door component as a warp door facing right, with no trigger group or zone. Player
 * positions are read from that component. Stair, PlayerSpawn, EdgeScroll and SetEdgeScrollPosition
 * always throw.
 */
using System;
using Core;
using UnityEngine;
using World.Construction;
using World.Implementations;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects
{
    internal class Warp : StaticRoomObject, ITransportationObject
    {
        private IDoor doorComponent;

        private IRoomID roomID;

        private TransportationObjectType transportationType;

        private ITransportationObject target;

        private int warpDestination;
        public int WarpDestination { get { return warpDestination; } private set { warpDestination = value; } }

        public Warp(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position)
        {
            WarpDestination = fileTile.Variables["destination"].IntValue;

            // Set once here and not changed elsewhere in this class.
            TransportationType = TransportationObjectType.Warp;
        }

        #region Interface

        public IRoomID RoomID
        {
            get
            {
                return roomID;
            }
            internal set
            {
                roomID = value;
            }
        }

        public TransportationObjectType TransportationType
        {
            get
            {
                return transportationType;
            }
            private set
            {
                transportationType = value;
            }
        }

        public IStair Stair
        {
            get
            {
                throw new InvalidOperationException();
            }
        }

        public IPlayerSpawn PlayerSpawn
        {
            get
            {
                throw new InvalidOperationException();
            }
        }

        public IEdgeScroll EdgeScroll
        {
            get
            {
                throw new InvalidOperationException();
            }
        }
        
        /// <summary>
        /// Reads through to the door component, so it throws NullReferenceException before
        /// SetCustomData or after CustomDestroy.
        /// </summary>
        public Vector2 PlayerTransitionPosition
        {
            get
            {
                return doorComponent.PlayerTransitionPosition;
            }
        }

        public Vector2 PlayerPosition
        {
            get
            {
                return doorComponent.PlayerPosition;
            }
        }

        public IDoor Door
        {
            get
            {
                return doorComponent;
            }
        }

        public ITransportationObject Target
        {
            get
            {
                return target;
            }

            internal set
            {
                target = value;
            }
        }

        #endregion

        protected override void SetCustomData()
        {
            base.SetCustomData();
            doorComponent = (IDoor)Component;
            doorComponent.Me = this;
            // Copies Target as it is at this moment; setting Target later does not update
            // LinkedDoor.
            doorComponent.LinkedDoor = Target;
            // Direction is always Right and DoorType always Warp, whatever the tile holds.
            doorComponent.DoorType = DoorType.Warp;
            doorComponent.Direction = Direction.Right;
            doorComponent.TriggerGroup = null;
            doorComponent.TargetZone = null;
            // WarpID carries the destination number, the same value used to pair warps.
            doorComponent.WarpID = WarpDestination;
        }

        public bool SameFloor(ITransportationObject other)
        {
            return World.IsSameFloor(this.RoomID, other.RoomID);
        }

        public bool SameZone(ITransportationObject other)
        {
            return World.IsSameZone(this.RoomID, other.RoomID);
        }

        /// <summary>
        /// Warps have no edge-scroll positions, so this always throws.
        /// </summary>
        public void SetEdgeScrollPosition(Vector2 transitionStartPosition, Vector2 playerPosition)
        {
            throw new InvalidOperationException();
        }

        protected override void CustomDestroy()
        {
            base.CustomDestroy();
            // After this, Door returns null and the player position properties throw.
            doorComponent = null;
        }
    }
}
