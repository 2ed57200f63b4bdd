/*
 * Runs a text console over the game world: Run loads texts, starts the update loop, builds the
 * world from the level folder and spawns the player, then reads one command per line. Each command
 * gets the active room's exits afresh and acts on the world; use and restart run frames until the
 * transition ends. After each successful command the zone, floor and room are printed, while bad
 * commands print a message and skip that.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Core;
using UnityEngine;
using World;
using World.Interfaces;

namespace Example
{
    /// <summary>
    /// Builds the world from a level folder and walks through it by typed commands.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // With no argument, levels come from a levels folder beside the program.
            string folder = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "levels");
            Run(folder, Console.In, Console.Out);
        }

        /// <summary>
        /// Reads commands until "quit" or the end of the input, and prints where the player is
        /// after each.
        /// </summary>
        public static void Run(string levelFolder, TextReader input, TextWriter output)
        {
            Host.LoadTexts(Path.Combine(AppContext.BaseDirectory, "texts"));
            IWorld world = null;
            // The lambda reads world when it runs, not when it is made, and Run calls RunFrame
            // only after world is assigned below.
            TextFetcher texts = Host.StartGame(() => world.Tick());
            WorldFactory factory = new WorldFactory(Host.CreateSettings(Host.LoadLevels(levelFolder)));
            world = factory.Build(new List<ITriggerUnlocked>(), new Profile());
            factory.SpawnPlayer();
            // One frame lets the new behaviours get Start and Update before the first location is
            // printed.
            Engine.RunFrame();
            PrintWhere(world, texts, output);

            string line;
            // Stops at the end of input or at a line that trims to exactly quit.
            while ((line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;

                // Rebuilt for every command, so a use number indexes the exits as list would show
                // them now.
                List<ITransportationObject> exits = Exits(world);
                int number;
                switch (words[0])
                {
                    case "list":
                        for (int i = 0; i < exits.Count; i++)
                        {
                            // An edge scroll's positions are set by the player as it walks over the edge.
                            bool edge = exits[i].TransportationType == TransportationObjectType.EdgeScroll;
                            string where = edge ? exits[i].EdgeScroll.Direction.ToString() : exits[i].PlayerTransitionPosition.ToString();
                            // Numbers start at 1, and use subtracts 1 to index back.
                            output.WriteLine(texts.Fetch("LIST", new[] { (i + 1).ToString(), exits[i].TransportationType.ToString(), where }));
                        }
                        break;
                    case "use":
                        // Rejects a missing, non-numeric or out-of-range number: with three exits,
                        // use 0 and use 4 fail, while use 3 takes exits[2].
                        if (words.Length < 2 || !int.TryParse(words[1], out number) || number < 1 || number > exits.Count)
                        {
                            output.WriteLine(texts.Fetch("UNKNOWN_NUMBER", new[] { words.Length < 2 ? "" : words[1] }));
                            continue;
                        }

                        world.ChangeRoom(exits[number - 1]);
                        // The location printed afterwards is read only once the transition has
                        // ended.
                        RunUntilDone(world);
                        break;
                    case "restart":
                        // Only a second word of exactly quick gives a quick restart, so restart
                        // alone or restart now is a normal one.
                        world.RestartRoom(words.Length > 1 && words[1] == "quick");
                        RunUntilDone(world);
                        break;
                    case "tile":
                        int x, y;
                        if (words.Length < 3 || !int.TryParse(words[1], out x) || !int.TryParse(words[2], out y))
                            goto default;
                        output.WriteLine(texts.Fetch("TILE", new[] { words[1], words[2], world.GetTileTypeAt(x, y).ToString() }));
                        break;
                    case "language":
                        Languages language;
                        // Names match ignoring case, so danish works, and Num is excluded because
                        // it is the count of languages.
                        if (words.Length < 2 || !Enum.TryParse(words[1], true, out language) || language == Languages.Num)
                            goto default;
                        texts.Load(language);
                        break;
                    default:
                        output.WriteLine(texts.Fetch("UNKNOWN_COMMAND"));
                        continue;
                }

                PrintWhere(world, texts, output);
            }

            // The game ends: its update manager and texts go with their GameObject.
            UnityEngine.Object.Destroy(texts.gameObject);
        }

        /// <summary>
        /// The active room's transportation objects that lead somewhere.
        /// </summary>
        private static List<ITransportationObject> Exits(IWorld world)
        {
            var exits = new List<ITransportationObject>();
            // Casts to the concrete World to reach the active internal room, so any other IWorld
            // throws InvalidCastException here.
            foreach (IStaticRoomObject roomObject in ((World.Implementations.World)world).ActiveInternalRoom.Data.StaticObjects)
            {
                ITransportationObject exit = roomObject as ITransportationObject;
                if (exit != null && exit.Target != null)
                    exits.Add(exit);
            }

            return exits;
        }

        private static void RunUntilDone(IWorld world)
        {
            // Runs at least one frame even when no transition is active.
            do
            {
                Engine.RunFrame();
            } while (world.TransitionActive);
        }

        private static void PrintWhere(IWorld world, TextFetcher texts, TextWriter output)
        {
            // Floors print from 1: index 0 shows as 1.
            output.WriteLine(texts.Fetch("WHERE", new[] { world.ActiveZone.Name, (world.ActiveFloor.Index + 1).ToString(), world.ActiveRoom.Transform.name }));
        }

        /// <summary>
        /// A new game's profile: no trigger is unlocked yet.
        /// </summary>
        private class Profile : IProfile
        {
            public bool IsTriggerUnlocked(int triggerID, string zoneName, int floorIndex, int roomX, int roomY)
            {
                return false;
            }
        }
    }
}
