/*
 * Builds a two-room MAINPATH level plus three one-room destination zones, sets a teleport
 * destination on the shop, sends the player through an Itan door and checks where the run leaves
 * the player and what the shop and recorder saw. A second test checks which doors the build picks
 * as the Itan door, the Itan teleport door and the backyard. A third checks that a Castle level
 * holding the shared destination room fails to build.
 */
using System;
using Core;
using World.Implementations;
using World.Implementations.RoomObjects;
using World.Interfaces;
using Xunit;

namespace WorldTests
{
    /// <summary>
    /// Through an ITAN zone door into the shop and out where it sends the player; and the Itan
    /// doors and teleport destinations the build finds.
    /// </summary>
    public class ItanTests
    {
        /// <summary>
        /// One-room level shared by the PORTAL, ICE and FIRE entries of Levels and by the Castle
        /// build that must fail.
        /// </summary>
        private const string OneRoom = """{"roomsHorizontal":1,"roomsVertical":1,"tiles":[{"type":801,"x":0,"y":0,"variables":{"size":0}},{"type":904,"x":5,"y":5}]}""";

        /// <summary>
        /// MAINPATH A1: spawn and Itan door 1000; B1: Itan teleport door 1001, a door 1002 that
        /// is neither, and the backyard. PORTAL, ICE and FIRE: a teleport destination each.
        /// </summary>
        private static readonly string[] Levels =
        {
            "Mainpath1", """
            {"roomsHorizontal":2,"roomsVertical":1,"tiles":[
            {"type":801,"x":0,"y":0,"variables":{"size":0}},
            {"type":801,"x":10,"y":0,"variables":{"size":0}},
            {"type":901,"x":4,"y":4},
            {"type":214,"x":0,"y":5,"variables":{"zone":"Itan","floordest":1,"roomx":1,"roomy":1,"tag":1000,"tagdest":0,"direction":2}},
            {"type":214,"x":15,"y":9,"variables":{"zone":"Itan","floordest":1,"roomx":1,"roomy":1,"tag":1001,"tagdest":0,"direction":1}},
            {"type":214,"x":19,"y":5,"variables":{"zone":"Itan","floordest":1,"roomx":1,"roomy":1,"tag":1002,"tagdest":0,"direction":0}},
            {"type":904,"x":16,"y":6}]}
            """,
            "Portal1", OneRoom, "Ice1", OneRoom, "Fire1", OneRoom,
        };

        /// <summary>
        /// Each row gives the destination set on the shop, whether the player leaves by the
        /// teleport door instead of the Itan door, and the zone and room column expected at the
        /// end. Out through the teleport door comes back to the Itan door in A1.
        /// </summary>
        [Theory]
        [InlineData(ETeleportDestinations.Forest, false, "PORTAL", 0)]
        [InlineData(ETeleportDestinations.Temple, false, "ICE", 0)]
        [InlineData(ETeleportDestinations.Volcano, false, "FIRE", 0)]
        [InlineData(ETeleportDestinations.TeleportRoom, false, "MAINPATH", 1)]
        [InlineData(ETeleportDestinations.Out, true, "MAINPATH", 0)]
        public void ItanDoorLeadsThroughTheShopToTheDestinationItPicks(ETeleportDestinations destination, bool throughTeleportDoor, string zone, int roomX)
        {
            Built b = Built.From(Levels);
            IWorld world = b.World;
            var shop = new Shop { TeleportDestination = destination };
            // The world takes the shop from ItansShoppe, so it is set before the Itan door is
            // used.
            world.ItansShoppe = shop;
            // The teleport door lies in B1, and ChangeRoom refuses a way outside the active room,
            // so in that case the player spawns in B1 at (15, 5). Otherwise the player starts at
            // the level spawn in A1, where the Itan door is.
            if (throughTeleportDoor)
                b.Factory.SpawnPlayer("MAINPATH", 0, 1, 0, new Point(15, 5));
            else
                b.Factory.SpawnPlayer();

            world.ChangeRoom(throughTeleportDoor ? world.ItanTeleportDoor : world.ItanDoor);
            // Plays the transition through the shop to its end before the checks.
            b.Run();

            // Maps each destination to the entry object the world should land on; the default arm
            // covers Out.
            ITransportationObject expected = destination switch
            {
                ETeleportDestinations.Forest => world.ForestStart,
                ETeleportDestinations.Temple => world.TempleStart,
                ETeleportDestinations.Volcano => world.VolcanoStart,
                ETeleportDestinations.TeleportRoom => world.ItanTeleportDoor,
                _ => world.ItanDoor,
            };
            // Checking the room against the row's zone and column, and then against the expected
            // object, catches a landing in the wrong room even when the entry object is right.
            Assert.Same(b.Room(zone, 0, roomX, 0).RoomID, world.ActiveRoomID);
            Assert.Same(expected.RoomID, world.ActiveRoomID);
            Assert.Same(expected, world.LastUsedEntryObject);
            Assert.Equal(throughTeleportDoor, shop.CameFromTeleportRoom);
            // The shop records each call it gets: one Initialize and Intro, three Ticks, then
            // Outro and Cleanup, in that order.
            Assert.Equal("Initialize Intro Tick Tick Tick Outro Cleanup", string.Join(" ", shop.Calls));
            Assert.Equal(Recorder.Fade, b.Recorder.Calls);
            Assert.True(b.Recorder.Restarting);
            // The fade gets the exit wrapped in a TransportationObjectHolder with Restarting set,
            // not the door that was used.
            Assert.Same(expected, ((TransportationObjectHolder)b.Recorder.Object).Actual);
        }

        [Fact]
        public void BuildFindsTheItanDoorsAndTheBackyard()
        {
            Built b = Built.From(Levels);
            Room a = b.Room("MAINPATH", 0, 0, 0), b1 = b.Room("MAINPATH", 0, 1, 0);

            Assert.Same(a.RoomID, b.World.ItanDoor.RoomID);
            // The Itan door, tag 1000, gets no Target of its own.
            Assert.Null(b.World.ItanDoor.Target);
            Assert.Same(b1.RoomID, b.World.ItanTeleportDoor.RoomID);
            // B1 holds two Itan zone doors; the cast to Door checks that the one picked is 1001
            // and not 1002.
            Assert.Equal(1001, ((Door)b.World.ItanTeleportDoor).DoorID);
            Assert.Same(b1.RoomID, b.World.ItanBackyard.RoomID);
        }

        [Fact]
        public void TeleportDestinationInAnyOtherZoneThrows()
        {
            // The same room builds in PORTAL, ICE and FIRE, so here the zone alone causes the
            // failure; any exception type passes and only its message is checked.
            Exception e = Assert.ThrowsAny<Exception>(() => Built.From(new[] { "Castle1", OneRoom }));

            Assert.Contains("teleport destination doesn't belong", e.Message);
        }
    }
}
