/*
 * A room object for a transition across a room edge, acting as an ITransportationObject of type
 * EdgeScroll. It stores a direction, the room size, a linked target and two player positions.
 * SetCustomData copies these into the IEdgeScroll component and makes the component point back at
 * this object. Door, Stair and PlayerSpawn always throw, so callers must branch on
 * TransportationType first. The component reference is held only between SetCustomData and
 * CustomDestroy.
 */
using System;
using Core;
using UnityEngine;
using World.Construction;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects
{
    internal class EdgeScroll : StaticRoomObject, ITransportationObject
    {
        private IEdgeScroll edgeComponent;

        private IRoomID roomID;

        /// <summary>
        /// Assigned from outside through the internal setter; it must be set before SetCustomData,
        /// since that copies the current value into the component.
        /// </summary>
        private ITransportationObject target;

        private Vector2 playerTransitionPosition;
        public Vector2 PlayerTransitionPosition { get { return playerTransitionPosition; } private set { playerTransitionPosition = value; } }
        private Vector2 playerPosition;
        public Vector2 PlayerPosition { get { return playerPosition; } private set { playerPosition = value; } }

        private Direction direction;
        public Direction Direction { get { return direction; } private set { direction = value; } }

        private int width;
        /// <summary>
        /// Width and Height reach the component only in SetCustomData, so set them beforehand.
        /// </summary>
        public int Width { get { return width; } set { width = value; } }
        private int height;
        public int Height { get { return height; } set { height = value; } }

        public EdgeScroll(PrefabListItem prefab, Point point, Direction direction) : base(prefab, point)
        {
            Direction = direction;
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

        public bool SameFloor(ITransportationObject other)
        {
            // Delegates to World.IsSameFloor on both room IDs; other must not be null.
            return World.IsSameFloor(this.RoomID, other.RoomID);
        }

        public bool SameZone(ITransportationObject other)
        {
            return World.IsSameZone(this.RoomID, other.RoomID);
        }

        public TransportationObjectType TransportationType
        {
            get
            {
                return TransportationObjectType.EdgeScroll;
            }
        }

        public IDoor Door
        {
            get
            {
                throw new InvalidOperationException();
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

        /// <summary>
        /// Explicit implementation, reachable only through ITransportationObject; null before
        /// SetCustomData and after CustomDestroy.
        /// </summary>
        IEdgeScroll ITransportationObject.EdgeScroll
        {
            get
            {
                return edgeComponent;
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
            edgeComponent = (IEdgeScroll)Component;
            edgeComponent.Me = this;
            // LinkedObject gets Target as it is at this moment; later changes to Target do not
            // reach the component.
            edgeComponent.LinkedObject = Target;
            edgeComponent.Direction = Direction;
            edgeComponent.RoomWidth = Width;
            edgeComponent.RoomHeight = Height;
        }

        /// <summary>
        /// The only way to set the two player positions; nothing here derives them.
        /// </summary>
        public void SetEdgeScrollPosition(Vector2 transitionStartPosition, Vector2 playerPosition)
        {
            PlayerTransitionPosition = transitionStartPosition;
            PlayerPosition = playerPosition;
        }

        protected override void CustomDestroy()
        {
            base.CustomDestroy();
            edgeComponent = null;
        }
    }
}
