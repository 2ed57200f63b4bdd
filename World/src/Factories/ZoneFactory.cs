using System.Collections.Generic;

namespace World.Factories
{
    using Core.Utility;
    using Implementations;
    using Interfaces;
    using Settings;

    /// <summary>
    /// Factory for creating zones, one floor file at a time.
    /// </summary>
    internal class ZoneFactory : IEnumerable<FloorFactory>
    {
        private WorldFactory worldFactory;
        private Construction.Parser levelParser;
        private PrefabList prefabList;
        private List<FloorFactory> floorFactories = new List<FloorFactory>();

        internal ZoneFactory(string name, WorldFactory worldFactory, Construction.Parser levelParser, PrefabList prefabList, WallShadowMap wallShadowMap)
        {
            this.Name = name;
            this.worldFactory = worldFactory;
            this.levelParser = levelParser;
            this.prefabList = prefabList;
            this.WallShadowMap = wallShadowMap;
        }

        /// <summary>
        /// Gets the name of the zone, in upper case.
        /// </summary>
        public string Name { get; private set; }

        internal WallShadowMap WallShadowMap { get; private set; }

        /// <summary>
        /// Gets the floor factory with the given floor index.
        /// </summary>
        public FloorFactory this[int floorIndex]
        {
            get { return this.floorFactories.Find(floor => floor.Index == floorIndex); }
        }

        /// <summary>
        /// Adds a floor file. Files count floors from 1, so "Fire2" is the floor with index 1.
        /// </summary>
        internal void AddFloor(InternalCustomTextAsset floorFile)
        {
            string number = floorFile.name.Substring(floorFile.name.IndexOfAny("0123456789".ToCharArray()));
            int index = int.Parse(number, Parsing.Culture) - 1;
            this.floorFactories.Add(new FloorFactory(this.worldFactory, this, this.levelParser, this.prefabList, this.WallShadowMap, floorFile, index));
        }

        /// <summary>
        /// Builds the floors in index order and links their stairs.
        /// </summary>
        internal Zone Build(List<ITriggerUnlocked> listOfUnlockedTriggers, IProfile profile)
        {
            this.floorFactories.Sort((a, b) => a.Index.CompareTo(b.Index));
            FloorFactory[] floorFactoryArray = this.floorFactories.ToArray();

            Floor[] floors = new Floor[floorFactoryArray.Length];
            for (int i = 0; i < floors.Length; i++)
                floors[i] = floorFactoryArray[i].Build(listOfUnlockedTriggers, profile);

            foreach (FloorFactory floorFactory in floorFactoryArray)
                floorFactory.LinkStairs(floorFactoryArray);

            return new Zone(this.Name, floors);
        }

        public override bool Equals(object obj)
        {
            ZoneFactory other = obj as ZoneFactory;
            return other != null && other.Name == this.Name;
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        public IEnumerator<FloorFactory> GetEnumerator()
        {
            return this.floorFactories.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
