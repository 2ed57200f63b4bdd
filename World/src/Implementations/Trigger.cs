namespace World.Implementations
{
    using Interfaces;

    /// <summary>
    /// The class that represents a Trigger in the world.
    /// </summary>
    internal class Trigger : ITrigger
    {
        private TriggerGroup group;

        private bool isActivated;

        /// <summary>
        /// Initializes a new instance of the Trigger class.
        /// </summary>
        internal Trigger(TriggerGroup group)
        {
            this.Group = group;
            this.IsActivated = false;

            // Registering with the group makes this trigger count in the group's all-activated
            // check from the start, while it is still off.
            group.AddTrigger(this);
        }

        #region Properties [ITrigger]

        /// <summary>
        /// Gets a value indicating whether this trigger has been activated or not.
        /// </summary>
        public bool IsActivated
        {
            get { return this.isActivated; }
            private set { this.isActivated = value; }
        }

        /// <summary>
        /// Gets a value indicating if this triggers TriggerGroup is all on or not.
        /// </summary>
        public bool IsGroupActivated
        {
            get { return this.Group.IsAllTriggersOn; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this trigger have any gates linked to it.
        /// </summary>
        public bool HaveLinkedGates
        {
            get
            {
                return this.Group.HaveLinkedGates;
            }
        }

        /// <summary>
        /// Gets the group that this trigger belongs to.
        /// </summary>
        ITriggerGroup ITrigger.Group
        {
            get { return this.Group; }
        }

        #endregion

        /// <summary>
        /// Gets the group that this trigger belongs to.
        /// </summary>
        internal TriggerGroup Group
        {
            get { return this.group; }
            private set { this.group = value; }
        }

        #region Methods [ITrigger]

        /// <summary>
        /// Activates this trigger.
        /// </summary>
        public void Activate()
        {
            this.IsActivated = true;
            // The flag must be set before the group is told, because TriggerActivated reads every
            // trigger's IsActivated. The other order would count this one as still off.
            this.Group.TriggerActivated();
        }

        /// <summary>
        /// Deactivates this trigger.
        /// </summary>
        public void Deactivate()
        {
            // Only this trigger's flag changes. The group is not told, so its IsAllTriggersOn
            // stays as it was until the group is reset.
            this.IsActivated = false;
        }

        #endregion
    }
}
