namespace World.Implementations.RoomObjects
{
    using Core.Utility;
    using Settings;
    using Construction;
    using Components;
    using UnityEngine;
    using Interfaces;

    /// <summary>
    /// Represents a statue in the world.
    /// </summary>
    internal class Statue : StaticRoomObject
    {
        private int image;

        /// <summary>
        /// Initializes a new instance of the Statue class.
        /// </summary>
        /// <param name="prefab">The room object.</param>
        /// <param name="fileTile">The tile.</param>
        internal Statue(PrefabListItem prefab, FileTile fileTile)
            : base(prefab, fileTile.Position)
        {
            // The image index is only stored here; SetCustomData hands it to the statue component.
            this.image = fileTile.Variables["image"].IntValue;
        }

        /// <summary>
        /// Sets custom data for this object.
        /// </summary>
        protected override void SetCustomData()
        {
            base.SetCustomData();

            // The explicit cast throws InvalidCastException if the prefab's component does not
            // implement IStatue.
            IStatue roomObject = (IStatue)this.Component;
            roomObject.Image = this.image;
        }
    }
}
