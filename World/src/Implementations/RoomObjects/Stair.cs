/*
 * Wraps a stair prefab as a transportation object. The stair reads no tile data, so its link,
 * direction flag and room ID are assigned from outside after construction. When the base class
 * instantiates the prefab, SetCustomData hands Target and GoingUp to the stair component, and
 * position queries then read from that component.
 */
using System;
using UnityEngine;
using World.Construction;
using World.Interfaces;
using World.Settings;

namespace World.Implementations.RoomObjects {
    internal class Stair : StaticRoomObject, ITransportationObject {
        private IStair stairComponent;

        internal Stair(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position) { }

        public IRoomID RoomID { get; internal set; }
        public TransportationObjectType TransportationType {
            get {
                return TransportationObjectType.Stair;
            }
        }
        /// <summary>
        /// Only the stair accessor is valid; the door, spawn and edge-scroll members throw, because
        /// TransportationType is always Stair.
        /// </summary>
        public IDoor Door {
            get {
                throw new InvalidOperationException();
            }
        }

        IStair ITransportationObject.Stair {
            get {
                return stairComponent;
            }
        }
        public IPlayerSpawn PlayerSpawn {
            get {
                throw new InvalidOperationException();
            }
        }
        public IEdgeScroll EdgeScroll {
            get {
                throw new InvalidOperationException();
            }
        }
        public ITransportationObject Target { get; internal set; }
        public Vector2 PlayerTransitionPosition { 
            get {
                return stairComponent.PlayerTransitionPosition;
            }
        }
        public Vector2 PlayerPosition { 
            get {
                return stairComponent.PlayerPosition;
            }
        }
        /// <summary>
        /// Copied to the component only on first creation, so set it before the room is built.
        /// </summary>
        internal bool GoingUp { get; set; }

        /// <summary>
        /// Floor and zone comparisons pass both room IDs to World, so both objects need RoomID set.
        /// </summary>
        public bool SameFloor(ITransportationObject other) {
            return World.IsSameFloor(this.RoomID, other.RoomID);
        }

        public bool SameZone(ITransportationObject other) {
            return World.IsSameZone(this.RoomID, other.RoomID);
        }

        protected override void SetCustomData() {
            base.SetCustomData();
            stairComponent = Component as IStair;
            stairComponent.Me = this;
            stairComponent.LinkedStair = this.Target;
            stairComponent.GoingUp = this.GoingUp;
        }

        protected override void CustomDestroy() {
            stairComponent = null;
            base.CustomDestroy();
        }

        public void SetEdgeScrollPosition(Vector2 transitionStartPosition, Vector2 playerPosition) {
            throw new InvalidOperationException();
        }
    }
}
