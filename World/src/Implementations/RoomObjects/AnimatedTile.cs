namespace World.Implementations.RoomObjects
{
    using Core.Utility;
    using Settings;
    using Construction;
    using Components;
    using Interfaces;

    /// <summary>
    /// An animated tile in the world.
    /// </summary>
    internal class AnimatedTile : StaticRoomObject
    {
        private string animation;

        /// <summary>
        /// Initializes a new instance of the AnimatedTile class.
        /// </summary>
        /// <param name="prefab">The room object.</param>
        /// <param name="fileTile">The tile.</param>
        internal AnimatedTile(PrefabListItem prefab, FileTile fileTile)
            : base(prefab, fileTile.Position)
        {
            // The animation name is only stored here; SetCustomData hands it to the component.
            this.animation = fileTile.Variables["animation"].StringValue;
        }

        /// <summary>
        /// Sets custom data for this object.
        /// </summary>
        protected override void SetCustomData()
        {
            base.SetCustomData();

            // The explicit cast throws InvalidCastException if the prefab's component does not
            // implement IAnimatedTile.
            IAnimatedTile roomObject = (IAnimatedTile)this.Component;
            roomObject.Animation = this.animation;
        }
    }
}
