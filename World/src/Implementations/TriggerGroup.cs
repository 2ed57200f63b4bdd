using System.Collections.Generic;

namespace World.Implementations
{
    using Interfaces;
    using UnityEngine;
    using System;

    /// <summary>
    /// The class that represents a TriggerGroup in the world.
    /// </summary>
    public class TriggerGroup : ITriggerGroup
    {
        private List<ITriggerObject> triggerObjects;
        private List<GameObject> portalObjects;
        private List<Trigger> triggers;
        private List<TriggerGroup> connectedGroups;
        private bool bomb;

        private AllTriggerEvent allTriggersActivated;
        private AllTriggerEvent allTriggersDeactivated;

        /// <summary>
        /// Initializes a new instance of the TriggerGroup class.
        /// </summary>
        internal TriggerGroup(int groupID, bool alreadyUnlocked, bool bomb = false)
        {
            this.triggers = new List<Trigger>();
            this.triggerObjects = new List<ITriggerObject>();
            this.portalObjects = new List<GameObject>();
            this.connectedGroups = new List<TriggerGroup>();

            this.GroupID = groupID;
            this.bomb = bomb;
            // Triggers still start off even in an unlocked group, so the first activation there
            // takes the already-on branch below.
            if (alreadyUnlocked)
            {
                this.IsAllTriggersOn = true;
            }
            else
            {
                this.IsAllTriggersOn = false;
            }
        }

        /// <summary>
        /// Gets or sets the RoomID for the Room this object belongs to.
        /// </summary>
        public IRoomID RoomID
        {
            get;
            internal set;
        }

        #region Methods [ITriggerGroup]

        /// <summary>
        /// Occurs when all triggers have been activated.
        /// </summary>
        public event AllTriggerEvent AllTriggersActivated
        {
            add
            {
                this.allTriggersActivated += value;
            }
            remove
            {
                this.allTriggersActivated -= value;
            }
        }

        /// <summary>
        /// Occurs when all triggers have been deactivated.
        /// </summary>
        public event AllTriggerEvent AllTriggersDeactivated
        {
            add
            {
                this.allTriggersDeactivated += value;
            }
            remove
            {
                this.allTriggersDeactivated -= value;
            }
        }

        /// <summary>
        /// Gets the list of TriggerObjects that uses this trigger.
        /// </summary>
        public List<ITriggerObject> TriggerObjects
        {
            get
            {
                return this.triggerObjects;
            }
        }

        /// <summary>
        /// Gets the list of Portal Triggers that uses this trigger.
        /// </summary>
        public List<GameObject> PortalObjects
        {
            get
            {
                return this.portalObjects;
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether or not this TriggerGroup has all triggers on.
        /// </summary>
        public bool IsAllTriggersOn
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not this trigger group have any gates linked to it.
        /// </summary>
        public bool HaveLinkedGates
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets a value indicating if this is a monster group or not.
        /// </summary>
        internal bool IsMonsterGroup
        {
            // A monster group is recognised only by its GroupID matching the MonsterDoor constant.
            get { return this.GroupID == Core.Constants.Triggers.MonsterDoor; }
        }

        /// <summary>
        /// Gets the id of this trigger group.
        /// </summary>
        public int GroupID
        {
            get;
            private set;
        }

        /// <summary>
        /// Adds a connected TriggerGroup.
        /// </summary>
        /// <param name="group">The group to connect to this group.</param>
        internal void AddConnectedGroup(TriggerGroup group)
        {
            this.connectedGroups.Add(group);
        }

        /// <summary>
        /// Gets the list of TriggerGroups connected to this trigger group.
        /// </summary>
        public List<TriggerGroup> ConnectedGroups
        {
            get { return this.connectedGroups; }
            private set { this.connectedGroups = value; }
        }

        /// <summary>
        /// Add a new trigger to this group.
        /// </summary>
        /// <param name="trigger">The trigger to add.</param>
        internal void AddTrigger(Trigger trigger)
        {
            // The same trigger added twice is held twice, but the all-on check still depends only
            // on its one flag.
            this.triggers.Add(trigger);
        }

        /// <summary>
        /// Trigger this group have been activated.
        /// </summary>
        internal void TriggerActivated()
        {
            // Activating again while on is allowed only for groups with linked gates or for
            // monster groups. Any other group throws.
            if (this.IsAllTriggersOn)
            {
                // the trigger have already been activated. this happens with monster doors f.ex.
                // where there are two monsters, but only one gate.
                if (!this.HaveLinkedGates && !this.IsMonsterGroup) throw new System.Exception("Trying to activate a trigger in a group where all triggers are already activated.");
            }

            // These fixed-state IDs never change state or raise events here. They return after the
            // check above, so that throw still applies to them.
            if (this.GroupID == Core.Constants.Triggers.AlwaysLocked ||
                this.GroupID == Core.Constants.Triggers.AlwaysLockedAlt ||
                this.GroupID == Core.Constants.Triggers.AlwaysOpen ||
                this.GroupID == Core.Constants.Triggers.FireBasinAlwaysLocked)
            {
                return;
            }

            // The group starts as on and is cleared at the first inactive trigger, so a group with
            // no triggers turns on at once.
            this.IsAllTriggersOn = true;

            // if one trigger is not activated, the group is not on. if all are activated we can go on
            // setting trigger states.
            foreach (Trigger trigger in this.triggers)
            {
                if (!trigger.IsActivated)
                {
                    this.IsAllTriggersOn = false;
                    break;
                }
            }

            // This runs on every activation that finds all triggers on. A group activated again
            // while on raises AllTriggersActivated again.
            if (this.IsAllTriggersOn)
            {
                // call event if subscriped.
                if (this.allTriggersActivated != null) this.allTriggersActivated(this);

                // find all connected groups and set their state.
                foreach (TriggerGroup group in this.connectedGroups)
                {
                    // Connected groups only have their flag set. This goes one level deep, raises
                    // no events, and leaves their own triggers as they are.
                    group.IsAllTriggersOn = true;
                }
            }
        }

        /// <summary>
        /// Reset all triggers in this group to off.
        /// </summary>
        public void Reset()
        {
            // Only the flags are cleared, and the triggers keep their IsActivated values. The
            // deactivated event fires even if the group was already off.
            this.IsAllTriggersOn = false;
            foreach (TriggerGroup group in this.connectedGroups)
            {
                group.IsAllTriggersOn = false;
            }

            // call event if subscriped.
            if (this.allTriggersDeactivated != null) this.allTriggersDeactivated(this);
        }

        /// <summary>
        /// If this group is a bomb group we can activate the trigger by a bomb.
        /// </summary>
        public void ActivateByBomb()
        {
            // A wrong call only logs and does not throw.
            if (this.bomb)
            {
                this.TriggerActivated();
            }
            else
            {
                UnityEngine.Debug.LogError("Trying to activate a bomb trigger group, but the group is not set to be a bomb group.");
            }
        }

        /// <summary>
        /// If this group is a monster group we can activate the trigger by killing a monster.
        /// </summary>
        public void ActivateByJennycide()
        {
            // The same rule as for bombs applies: a non-monster group only logs.
            if (this.IsMonsterGroup)
            {
                this.TriggerActivated();
            }
            else
            {
                UnityEngine.Debug.LogError("Trying to activate a monster trigger group, but the group is not set to be a monster group.");
            }
        }
    }
}
