/*
 * Builds the game world from level text files. FindAllZones reads each file, derives an upper-case
 * zone name from the part before the first digit, and adds the file as a floor of the ZoneFactory
 * for that zone. Build then builds every zone, links zone doors, teleport destinations and warps
 * across zones, and creates the World with the special transportation objects it collected.
 * InternalCustomTextAsset gives files read from disk and Unity TextAssets the same shape.
 * SpawnPlayer needs Build to have run first.
 */
using Core;
using Core.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using World.Construction;
using World.Factories;
using World.Implementations;
using World.Implementations.RoomObjects;
using World.Interfaces;
using World.Settings;
using UnityEngine;

/// <summary>
/// Holds a name and text; the string constructor leaves bytes null, while the TextAsset constructor
/// copies text, bytes and name.
/// </summary>
public class InternalCustomTextAsset
{
    public byte[] bytes { get; set; }

    public string text { get; set; }

    public string name { get; set; }

    public InternalCustomTextAsset(string text, string name = "customTextAsset")
    {
        this.text = text;
        this.name = name;
    }

    public InternalCustomTextAsset(TextAsset asset)
    {
        text = asset.text;
        bytes = asset.bytes;
        name = asset.name;
    }

    public override string ToString()
    {
        return text;
    }
}

namespace World
{
    /// <summary>
    /// Creates an entire World, Zone by Zone, Floor by Floor, Room by Room.
    /// </summary>
    public class WorldFactory
    {
        private Settings.WorldFactorySettings settings;
        private Construction.Parser levelParser;
        private List<Factories.ZoneFactory> zoneFactories;

        /// <summary>
        /// Null until Build runs; both SpawnPlayer overloads use it.
        /// </summary>
        private Implementations.World world;

        //Itan transportation objects
        private ITransportationObject itanTeleportDoor;
        /// <summary>
        /// itanDoor takes the ITAN zone door with ID 1000 and itanTeleportDoor the one with ID
        /// 1001; itanBackyard takes the MAINPATH teleport destination.
        /// </summary>
        private ITransportationObject itanDoor;
        private ITransportationObject itanBackyard;

        /// <summary>
        /// Each holds the last teleport destination found in its zone, ICE, FIRE and PORTAL in
        /// turn, and stays null if that zone has none.
        /// </summary>
        private ITransportationObject templeStart;
        private ITransportationObject volcanoStart;
        private ITransportationObject forestStart;

        private PlayerSpawn playerSpawn;

        #region Internal

        /// <summary>
        /// Throws if Build has not yet filled zoneFactories or if the index is out of range.
        /// </summary>
        internal ZoneFactory this[int zoneIndex]
        {
            get { return zoneFactories[zoneIndex]; }
        }

        internal int Count
        {
            get { return zoneFactories.Count; }
        }

        internal PlayerSpawn PlayerSpawn { get { return playerSpawn; }
            set { playerSpawn = value; } }

        #endregion

        #region Public

        public WorldFactory(Settings.WorldFactorySettings settings)
        {
            this.settings = settings;
            // Builds the prefab map once, before any zone factory is given the prefab list.
            settings.PrefabList.BuildMap();
            levelParser = new Construction.Parser();
        }

        public Interfaces.IWorld Build(List<ITriggerUnlocked> listOfUnlockedTriggers, IProfile profile, string customPath = null)
        {
            // Recreates zoneFactories on every call, so a second Build starts again from the files
            // rather than adding to the first.
            FindAllZones(customPath);

            var built = new Zone[zoneFactories.Count];
            for (int i = 0; i < zoneFactories.Count; ++i)
            {
                built[i] = zoneFactories[i].Build(listOfUnlockedTriggers, profile);
            }

            // Runs only after every zone is built, because the links reach into rooms of other
            // zones.
            LinkZoneDoors();
            world = new Implementations.World(built, itanDoor, itanTeleportDoor, itanBackyard, templeStart, volcanoStart, forestStart);
            return world;
        }
        
        public void SpawnPlayer()
        {
            // Uses the PlayerSpawn assigned through the internal property, which is not set in
            // this class.
            world.SpawnPlayer(PlayerSpawn);
		}

        public void SpawnPlayer(string zoneID, int floorIndex, int roomX, int roomY, Point tile)
        {
            world.SpawnPlayer(zoneID, floorIndex, roomX, roomY, tile, settings.PrefabList);
        }
        #endregion

        #region Private

        private void LinkZoneDoors()
        {
            foreach (var zone in zoneFactories)
            {
                foreach (var floor in zone)
                {
                    foreach (var room in floor)
                    {
                        foreach(var destination in room.TeleportDestinations)
                        {
                            // Teleport destinations are allowed only in these four zones, and any
                            // other zone throws; a later destination in the same zone overwrites
                            // an earlier one.
                            if(zone.Name == "PORTAL")
                                forestStart = destination;
                            else if(zone.Name == "ICE")
                                templeStart = destination;
                            else if (zone.Name == "FIRE")
                                volcanoStart = destination;
                            else if (zone.Name == "MAINPATH")
                                itanBackyard = destination;
                            else
                                throw new Exception("A teleport destination where a teleport destination doesn't belong?");
                        }
                        foreach (var d in room.ZoneDoors)
                        {
                            // ITAN doors are not linked here: IDs 1000 and 1001 are kept for
                            // World, and any other ID under ITAN is skipped.
                            if (d.TargetZone == "ITAN")
                            {
                                if (d.DoorID == 1000)
                                    itanDoor = d;
                                else if (d.DoorID == 1001)
                                    itanTeleportDoor = d;
                                continue;
                            }
                            // This is an exact match against the upper-cased file names, so
                            // TargetZone must be upper case too.
                            var targetZone = FindZone(d.TargetZone);
                            if (targetZone == null)
                            {
                                var errorMessage = "The zone door in room " + room.Room.Data.Name + " can't find the zone named " + d.TargetZone;
                                Debug.LogError(errorMessage);
                                continue;
                            }
                            var targetFloor = targetZone[d.TargetFloor];
                            var targetRoom = targetFloor[d.TargetRoom];
                            // The first door whose DoorID equals TargetDoorID wins; if none
                            // matches, Target is left unchanged.
                            foreach (var targetDoor in targetRoom.ZoneDoors)
                            {
                                if (d.TargetDoorID == targetDoor.DoorID)
                                {
                                    d.Target = targetDoor;
                                    break;
                                }
                            }
                            // A missing target only logs an error, so the world still builds with
                            // this door unlinked.
                            if (d.Target == null)
                            {
                                var errorMessage = "A zone door in zone " + room.Room.Data.Floor.Zone.Name + " on floor " + room.Room.Data.Floor.Index + " in the room "
                                    + room.Room.Data.Name + " can't find a target door in room " + targetRoom.Room.Data.Name;
                                Debug.LogError(errorMessage);
                                continue;
                            }
                        }
                    }
                }
            }
            foreach (var zone in zoneFactories)
            {
                foreach (var floor in zone)
                {
                    foreach (var room in floor)
                    {
                        // Scans every warp in every zone for this warp's partner, so the cost
                        // grows with the square of the warp count.
                        foreach (var warp in room.Warps)
                        {
                            int target = warp.WarpDestination;
                            Warp endWarp = null;
                            foreach (var zFind in zoneFactories)
                            {
                                foreach (var fFind in zFind)
                                {
                                    foreach (var rFind in fFind)
                                    {
                                        foreach (var wFind in rFind.Warps)
                                        {
                                            // Skips itself by reference, and with no break the
                                            // last match wins, so when three warps share
                                            // destination 3, each links to the last other one
                                            // found.
                                            if (warp != wFind)
                                            {
                                                if (wFind.WarpDestination == target)
                                                {
                                                    //We found a match (End)
                                                    endWarp = wFind;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (endWarp == null)
                                Debug.LogError("Warp with destination: " + target + " can't find it's partner.");
                            // Assigned even when null, which clears any earlier partner.
                            warp.Target = endWarp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A linear, case-sensitive search that returns null when no zone has that name.
        /// </summary>
        private ZoneFactory FindZone(string zoneName)
        {
            foreach (var zone in zoneFactories)
            {
                if (zone.Name == zoneName)
                    return zone;
            }
            return null;
        }

        /// <summary>
        /// Digits marking where the zone name ends in a level file name.
        /// </summary>
        private static readonly char[] Numbers = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        private void FindAllZones(string customPath = null)
        {
            InternalCustomTextAsset[] files;

            // A custom path replaces the configured file lists with that one file; read errors are
            // logged and rethrown.
            if (customPath != null)
            {
                files = new InternalCustomTextAsset[1];
                try
                {
                    files[0] = new InternalCustomTextAsset(File.ReadAllText(customPath), Path.GetFileNameWithoutExtension(customPath));
                    Debug.Log("Success");
                }
                catch (Exception e)
                {
                    Debug.Log(e.Message);
                    throw;
                }

            } else
            {
                // UseDebugWorld chooses between the debug and the normal level file lists.
                if (settings.UseDebugWorld)
                {
                    files = new InternalCustomTextAsset[settings.DebugLevelFiles.Length];
                    for (int i = 0; i < files.Length; ++i)
                        files[i] = new InternalCustomTextAsset(settings.DebugLevelFiles[i]);
                }
                else
                {
                    files = new InternalCustomTextAsset[settings.LevelFiles.Length];
                    for (int i = 0; i < files.Length; ++i)
                        files[i] = new InternalCustomTextAsset(settings.LevelFiles[i]);
                }
            }
            zoneFactories = new List<ZoneFactory>();
            foreach (InternalCustomTextAsset file in files)
            {
                // Example: Forest12 gives the name FOREST and the suffix 12. A name without digits
                // makes IndexOfAny return -1 and Substring throw, and a suffix like 2b makes
                // int.Parse throw.
                int nameEnd = file.name.IndexOfAny(Numbers);
                string name = file.name.Substring(0, nameEnd);
                string number = file.name.Substring(nameEnd);
                int index = int.Parse(number, Parsing.Culture);
                name = name.ToUpperInvariant();
                var zone = new ZoneFactory(name, this, levelParser, settings.PrefabList, settings.WallShadowMap);
                // IndexOf uses ZoneFactory's equality; when it finds a matching factory, that one
                // is reused and the new instance dropped, so this file becomes one more floor
                // there.
                int newIndex = zoneFactories.IndexOf(zone);
                if (newIndex >= 0)
                    zone = zoneFactories[newIndex];
                else
                    zoneFactories.Add(zone);

                // Floors are added in file order.
                zone.AddFloor(file);
            }
        }

		#endregion
    }
}
