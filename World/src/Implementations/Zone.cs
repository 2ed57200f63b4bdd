namespace World.Implementations
{
    using Interfaces;

    /// <summary>
    /// A zone of the world: its floors, by floor index.
    /// </summary>
    public class Zone : IZone
    {
        public Zone(string name, Floor[] floors)
        {
            this.Name = name;
            this.Floors = floors;
            foreach (Floor floor in floors)
                floor.Zone = this;
        }

        public string Name { get; private set; }
        public Floor[] Floors { get; private set; }
        public World World { get; set; }
    }
}
