/*
 * Builds a door room object from a level tile in one of two forms: a zone door leading to a room,
 * floor and door in another zone, or an in-room door whose trigger decides how it opens. The
 * constructor turns the tile's variables into properties. The base class later instantiates the
 * prefab and calls SetCustomData, which copies those properties onto the door component, along
 * with the Target and TriggerGroup assigned from outside. Only the door accessor of the
 * transportation members is valid here.
 */
using System;
using UnityEngine;
using World.Construction;
using World.Interfaces;
using World.Settings;
using Core;
using static Core.Constants;

namespace World.Implementations.RoomObjects {
    internal class Door : StaticRoomObject, ITransportationObject {
        private IDoor doorComponent;

        public Door(PrefabListItem prefab, FileTile fileTile) : base(prefab, fileTile.Position) {
            var vars = fileTile.Variables;

            if (prefab.Type == ObjectType.ZoneDoor) {

                this.DoorType = global::World.DoorType.Zone;
                // File coordinates are shifted down by one, so roomx 3 and roomy 1 give Point(2,
                // 0); floordest is shifted the same way.
                this.TargetRoom = new Point(vars["roomx"].IntValue - 1, vars["roomy"].IntValue - 1);
                this.TargetFloor = vars["floordest"].IntValue - 1;
                // Normalised to upper case, so file values "b" and "B" name the same zone.
                this.TargetZone = vars["zone"].StringValue.ToUpperInvariant();
                this.DoorID = vars["tag"].IntValue;
                this.TargetDoorID = vars["tagdest"].IntValue;
                this.Direction = (Core.Direction)vars["direction"].IntValue;
                // Zone doors have no trigger of their own and are stored as always open.
                this.TriggerID = Triggers.AlwaysOpen;
                this.TransportationType = TransportationObjectType.ZoneDoor;
            } else {
                // The trigger variable holds the door type directly; any value outside the four
                // handled types raises EnumException.
                this.DoorType = (global::World.DoorType)vars["trigger"].IntValue;
                switch (this.DoorType) {
                    case global::World.DoorType.MonsterLocked:
                        this.TriggerID = Triggers.MonsterDoor;
                        break;
                    case global::World.DoorType.Open:
                        this.TriggerID = Triggers.AlwaysOpen;
                        break;
                    case global::World.DoorType.TriggerLocked:
                        // Only trigger-locked doors take their trigger number from the tag, so
                        // this is the only path that can reach the AlwaysLockedAlt check below.
                        this.TriggerID = vars["tag"].IntValue;
                        break;
                    case global::World.DoorType.Bombable:
                        this.TriggerID = Triggers.BombableDoor;
                        break;
                    default:
                        throw new EnumException(this.DoorType);
                }
                // AlwaysLockedAlt sets IsAutoSolid and is stored as AlwaysLocked, so the check below
                // also marks the door solid.
                if (TriggerID == Triggers.AlwaysLockedAlt) {
                    IsAutoSolid = true;
                    TriggerID = Triggers.AlwaysLocked;
				}

                // Zone doors never reach this line, so they stay non-solid.
                IsSolid = TriggerID == Triggers.AlwaysLocked || TriggerID == Triggers.FireBasinAlwaysLocked;


                this.Direction = (Core.Direction)vars["facing"].IntValue;
                this.TransportationType = TransportationObjectType.Door;
            }
        }

        public IRoomID RoomID { get; internal set; }
        public TransportationObjectType TransportationType { get; private set; }
        /// <summary>
        /// Returns the component assigned in SetCustomData, so it is null before the first
        /// CreateObject and after the final Destroy.
        /// </summary>
        IDoor ITransportationObject.Door {
            get {
                return doorComponent;
            }
        }

        /// <summary>
        /// A door is never a stair, spawn or edge scroll; callers must check TransportationType
        /// before using these accessors.
        /// </summary>
        public IStair Stair {
            get {
                throw new InvalidOperationException();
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
        /// <summary>
        /// Read through the live door component, so only usable while the object is instantiated.
        /// </summary>
        public Vector2 PlayerTransitionPosition { 
            get {
                return doorComponent.PlayerTransitionPosition;
            }
        }
        public Vector2 PlayerPosition { 
            get {
                return doorComponent.PlayerPosition;
            }
        }
        internal Direction Direction { get; private set; }
        internal DoorType DoorType { get; private set; }
        internal Point TargetRoom { get; private set; }
        internal int TargetFloor { get; private set; }
        internal string TargetZone { get; private set; }
        internal int DoorID { get; private set; }
        internal int TargetDoorID { get; private set; }
        internal bool IsSolid { get; private set; }
        internal bool IsAutoSolid { get; private set; }
        internal int TriggerID { get; private set; }
        /// <summary>
        /// SetCustomData copies this once, so assigning a different group later does not reach an
        /// already created component.
        /// </summary>
        internal ITriggerGroup TriggerGroup { get; set; }

        public bool SameFloor(ITransportationObject other) {
            return World.IsSameFloor(this.RoomID, other.RoomID);
        }

        public bool SameZone(ITransportationObject other) {
            return World.IsSameZone(this.RoomID, other.RoomID);
        }

        public void SetEdgeScrollPosition(Vector2 transitionStartPosition, Vector2 playerPosition) {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Runs once per instantiation, after Component is assigned; Target becomes LinkedDoor
        /// here, so the link must be set before the room is first created.
        /// </summary>
        protected override void SetCustomData() {
            base.SetCustomData();
            doorComponent = Component as IDoor;
            doorComponent.Me = this;
            doorComponent.LinkedDoor = this.Target;
            doorComponent.DoorType = this.DoorType;
            doorComponent.Direction = this.Direction;
            doorComponent.TriggerGroup = this.TriggerGroup;
            doorComponent.TargetZone = this.TargetZone;
            doorComponent.IsSolid = this.IsSolid;
            doorComponent.IsAutoSolid = this.IsAutoSolid;
        }

        protected override void CustomDestroy() {
            base.CustomDestroy();
            doorComponent = null;
        }
    }
}
