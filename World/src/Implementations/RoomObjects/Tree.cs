namespace World.Implementations.RoomObjects
{
    using Core.Utility;
    using Settings;
    using Construction;
    using Components;
    using UnityEngine;
    using Interfaces;

    /// <summary>
    /// A tree in the world.
    /// </summary>
    internal class Tree : StaticRoomObject
    {
        private int version;

        /// <summary>
        /// Initializes a new instance of the Tree class.
        /// </summary>
        /// <param name="prefab">The room object.</param>
        /// <param name="fileTile">The tile.</param>
        internal Tree(PrefabListItem prefab, FileTile fileTile)
            : base(prefab, fileTile.Position)
        {
            // The value of the "type" variable is stored as the version and handed to the
            // component in SetCustomData.
            this.version = fileTile.Variables["type"].IntValue;
        }

        /// <summary>
        /// Sets custom data for this object.
        /// </summary>
        protected override void SetCustomData()
        {
            base.SetCustomData();

            // The explicit cast throws InvalidCastException if the prefab's component does not
            // implement ITree.
            ITree roomObject = (ITree)this.Component;
            roomObject.Version = this.version;
        }
    }
}
