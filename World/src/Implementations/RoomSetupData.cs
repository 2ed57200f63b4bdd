using System.Collections.Generic;

namespace World.Implementations
{
    using Core;
    using Factories;
    using Interfaces;

    /// <summary>
    /// What a room component is given when its room is created.
    /// </summary>
    public class RoomSetupData
    {
        public RoomID ID { get; set; }
        public Floor Floor { get; set; }

        /// <summary>
        /// Gets or sets the room's name, such as "B3".
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the index of the room's lower-left cell in the floor's grid.
        /// </summary>
        public Point Index { get; set; }

        /// <summary>
        /// Gets or sets the size in tiles.
        /// </summary>
        public int Width { get; set; }
        public int Height { get; set; }

        public List<IStaticRoomObject> StaticObjects { get; set; }

        internal List<ShadowFactory.Shadow> Shadows { get; set; }
        internal WallShadowMap WallShadowMap { get; set; }
    }
}
