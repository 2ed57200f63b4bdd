/*
 * Test scaffolding for world tests. Built turns name and JSON pairs into level assets, makes
 * settings through Host, builds a world with a factory, and attaches a Recorder that logs the
 * transition callbacks it receives. Run ticks the world until its transition ends. Room and Obj
 * look up rooms and static objects, Log captures text written to Console.Error, and Gone tells
 * whether an engine object has been destroyed. Levels holds shared level data. Profile, Unlocked
 * and Shop are hand-written implementations of the world's interfaces, controlled from tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using World;
using World.Implementations;
using World.Interfaces;
using World.Settings;
using Xunit;
using GameWorld = World.Implementations.World;

namespace WorldTests
{
    /// <summary>
    /// A world built as the caller builds it: level files written in the test, the host's
    /// settings, and a recorder added as world object.
    /// </summary>
    internal sealed class Built
    {
        public WorldFactory Factory;
        public GameWorld World;
        /// <summary>
        /// The recorder is added only after Build returns, so it misses callbacks made during
        /// construction.
        /// </summary>
        public readonly Recorder Recorder = new Recorder();

        /// <summary>
        /// levels holds pairs of file name and JSON.
        /// </summary>
        public static Built From(string[] levels, bool debug = false, IProfile profile = null, List<ITriggerUnlocked> unlocked = null,
            string path = null, Action<WorldFactorySettings> adjust = null)
        {
            var files = new List<TextAsset>();
            // Even indices are names and odd ones JSON; an odd-length array throws at levels[i +
            // 1].
            for (int i = 0; i < levels.Length; i += 2)
                files.Add(new TextAsset(levels[i + 1]) { name = levels[i] });
            WorldFactorySettings settings = Host.CreateSettings(files.ToArray(), debug);
            // adjust runs after Host has filled the settings and before the factory reads them, so
            // a test can override any of them.
            if (adjust != null)
                adjust(settings);

            var built = new Built();
            built.Factory = new WorldFactory(settings);
            // A null unlocked list or profile becomes an empty list or a Profile that unlocks
            // nothing; the cast throws if Build returns another IWorld type.
            built.World = (GameWorld)built.Factory.Build(unlocked ?? new List<ITriggerUnlocked>(), profile ?? new Profile(), path);
            built.World.AddObject(built.Recorder);
            return built;
        }

        /// <summary>
        /// Ticks the world until its transition ends, running check before each tick.
        /// </summary>
        public void Run(Action check = null)
        {
            // The 1000-tick cap turns a transition that never ends into a failed assert instead of
            // a hang; if no transition is active, check never runs.
            for (int ticks = 0; World.TransitionActive && ticks < 1000; ticks++)
            {
                if (check != null)
                    check();
                World.Tick();
            }

            Assert.False(World.TransitionActive);
        }

        public Room Room(string zone, int floor, int x, int y)
        {
            // Single throws on a missing or repeated zone name, and the array indexers throw on a
            // floor or room outside the level.
            return World.Zones.Single(z => z.Name == zone).Floors[floor].Rooms[x, y];
        }

        public static T Obj<T>(Room room, ObjectType type) where T : StaticRoomObject
        {
            // Only objects of class T whose Type matches are considered; Single throws unless
            // exactly one remains.
            return room.Data.StaticObjects.OfType<T>().Single(o => o.Type == type);
        }

        /// <summary>
        /// Returns what the action logged through Debug.
        /// </summary>
        public static string Log(Action action)
        {
            // The previous writer is restored in finally, so a throwing action still leaves
            // Console.Error as it was, but the exception propagates and the captured text is not
            // returned.
            TextWriter old = Console.Error;
            var writer = new StringWriter();
            Console.SetError(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetError(old);
            }

            return writer.ToString();
        }

        /// <summary>
        /// True once the engine object is destroyed.
        /// </summary>
        public static bool Gone(object engineObject)
        {
            // Casting first makes the comparison use the UnityEngine.Object equality operator,
            // under which a destroyed object compares equal to null; a plain null also returns
            // true, and a non-engine object makes the cast throw.
            return (UnityEngine.Object)engineObject == null;
        }
    }

    /// <summary>
    /// One walk: MAINPATH floor 1 has rooms A1 (spawn, wall, door, stair, zone door, warp, edge
    /// tree) and B1; MAINPATH floor 2 has the stair back; FIRE floor 1 the zone door back and the
    /// other warp.
    /// </summary>
    internal static class Levels
    {
        /// <summary>
        /// The two zone doors point at each other: the Mainpath1 door has tag 1 and tagdest 2
        /// toward Fire, and the Fire1 door has tag 2 and tagdest 1 toward Mainpath.
        /// </summary>
        public static readonly string[] Walk =
        {
            "Mainpath2", """
            {"roomsHorizontal":1,"roomsVertical":1,"tiles":[
            {"type":801,"x":0,"y":0,"variables":{"size":0}},
            {"type":902,"x":5,"y":5}]}
            """,
            "Fire1", """
            {"roomsHorizontal":1,"roomsVertical":1,"tiles":[
            {"type":801,"x":0,"y":0,"variables":{"size":0}},
            {"type":214,"x":9,"y":5,"variables":{"zone":"Mainpath","floordest":1,"roomx":1,"roomy":1,"tag":2,"tagdest":1,"direction":0}},
            {"type":903,"x":3,"y":3,"variables":{"destination":1}}]}
            """,
            "Mainpath1", """
            {"roomsHorizontal":2,"roomsVertical":1,"tiles":[
            {"type":1,"x":-1,"y":-1,"variables":{"tileset":2}},
            {"type":801,"x":0,"y":0,"variables":{"size":0}},
            {"type":801,"x":10,"y":0,"variables":{"size":0}},
            {"type":901,"x":4,"y":4},
            {"type":101,"x":1,"y":1,"variables":{"image":0}},
            {"type":201,"x":9,"y":4,"variables":{"trigger":0,"facing":0}},
            {"type":201,"x":10,"y":4,"variables":{"trigger":0,"facing":2}},
            {"type":902,"x":5,"y":5},
            {"type":214,"x":0,"y":5,"variables":{"zone":"Fire","floordest":1,"roomx":1,"roomy":1,"tag":1,"tagdest":2,"direction":2}},
            {"type":903,"x":3,"y":3,"variables":{"destination":1}},
            {"type":213,"x":9,"y":7,"variables":{"type":1}}]}
            """,
        };
    }

    internal sealed class Profile : IProfile
    {
        /// <summary>
        /// Replaced by tests to choose which groups count as unlocked; the default unlocks none.
        /// </summary>
        public Func<int, string, int, int, int, bool> Unlocked = (id, zone, floor, x, y) => false;

        public bool IsTriggerUnlocked(int triggerID, string zoneName, int floorIndex, int roomX, int roomY)
        {
            return Unlocked(triggerID, zoneName, floorIndex, roomX, roomY);
        }
    }

    /// <summary>
    /// Plain data record passed to Build in the unlocked list; each property is one part of the key
    /// a group is matched on.
    /// </summary>
    internal sealed class Unlocked : ITriggerUnlocked
    {
        public int TriggerID { get; set; }
        public string ZoneName { get; set; }
        public int FloorIndex { get; set; }
        public int RoomX { get; set; }
        public int RoomY { get; set; }
    }

    /// <summary>
    /// The shop: done after three ticks, then sends the player to Destination.
    /// </summary>
    internal sealed class Shop : IItansShoppe
    {
        /// <summary>
        /// Every call is appended in order, so a test can check both which calls were made and
        /// their sequence.
        /// </summary>
        public readonly List<string> Calls = new List<string>();

        public ETeleportDestinations TeleportDestination { get; set; }
        public bool CameFromTeleportRoom { get; set; }
        public bool IsAnimating { get { return false; } }
        public bool IsInItan { get { return false; } }
        public bool QuitToOutro { get { return false; } }
        public Camera Camera { get { return null; } }

        public void Initialize() { Calls.Add("Initialize"); }
        public void Intro() { Calls.Add("Intro"); }
        public void Outro() { Calls.Add("Outro"); }
        public void Cleanup() { Calls.Add("Cleanup"); }

        public bool Tick()
        {
            Calls.Add("Tick");
            // Returns true only on the third Tick; a fourth call sees a count of 4 and returns
            // false again.
            return Calls.Count(c => c == "Tick") == 3;
        }
    }

    /// <summary>
    /// Records the world object callbacks, each run of one callback once.
    /// </summary>
    internal sealed class Recorder : IWorldObject
    {
        /// <summary>
        /// These strings are the expected Calls for a crossfade room move, a fading zone move, and
        /// a zone move with no effects, in which no Tick callbacks appear at all.
        /// </summary>
        public const string Crossfade = "PreBegin PreTick PreEnd RoomBegin RoomTick RoomEnd";
        public const string Fade = "PreBegin PreTick PreEnd ZoneBegin OutTick OutEnd InBegin InTick ZoneEnd";
        public const string NoEffects = "PreBegin PreEnd ZoneBegin OutEnd InBegin ZoneEnd";

        private readonly List<string> calls = new List<string>();

        /// <summary>
        /// Set only by PreRoomTransitionBegin and overwritten on each transition.
        /// </summary>
        public ITransportationObject Object;
        public bool Restarting;

        public string Calls { get { return string.Join(" ", calls); } }

        private void Add(string call)
        {
            // Only back-to-back repeats are dropped, so many ticks of one phase give one entry,
            // while the same name after a different call is recorded again.
            if (calls.Count == 0 || calls[calls.Count - 1] != call)
                calls.Add(call);
        }

        public void PreRoomTransitionBegin(ITransportationObject transportationObject, bool restartingRoom)
        {
            Object = transportationObject;
            Restarting = restartingRoom;
            Add("PreBegin");
        }

        public void PreRoomTransitionTick(float percent) { Add("PreTick"); }
        public void PreRoomTransitionEnd() { Add("PreEnd"); }
        public void RoomTransitionBegin(ITransportationObject transportationObject) { Add("RoomBegin"); }
        public void RoomTransitionTick(float percent) { Add("RoomTick"); }
        public void RoomTransitionEnd() { Add("RoomEnd"); }
        public void ZoneTransitionBegin(ITransportationObject transportationObject, bool restartingRoom) { Add("ZoneBegin"); }
        public void ZoneTransitionFadeOutTick(float percent) { Add("OutTick"); }
        public void ZoneTransitionFadeOutEnd() { Add("OutEnd"); }
        public void ZoneTransitionFadeInBegin() { Add("InBegin"); }
        public void ZoneTransitionFadeInTick(float percent) { Add("InTick"); }
        public void ZoneTransitionEnd() { Add("ZoneEnd"); }
    }
}
