/*
 * Tests for trigger groups in a one-floor, two-room level, each test building a fresh world from
 * the JSON in Level. The Group helper looks up a group by room and ID. Each test then drives the
 * group through its pads, its bomb or monster activation, or the unlock data given at build time,
 * and checks IsAllTriggersOn on that group and on the matching group in the other room.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using World.Implementations;
using World.Interfaces;
using Xunit;
using Triggers = Core.Constants.Triggers;

namespace WorldTests
{
    /// <summary>
    /// Trigger groups. A1 has two pads of group 7, a gate and pad of group 8 and spawn; A1 and B1
    /// are joined by a door pair of each kind: trigger locked 7, bombable and monster.
    /// </summary>
    public class TriggerTests
    {
        /// <summary>
        /// Name and JSON alternate, as Built.From expects; the two room entries at x 0 and x 10
        /// make the rooms that Group addresses as roomX 0 and 1.
        /// </summary>
        private static readonly string[] Level =
        {
            "Mainpath1", """
            {"roomsHorizontal":2,"roomsVertical":1,"tiles":[
            {"type":801,"x":0,"y":0,"variables":{"size":0}},
            {"type":801,"x":10,"y":0,"variables":{"size":0}},
            {"type":901,"x":5,"y":5},
            {"type":301,"x":2,"y":2,"variables":{"tag":7}},
            {"type":301,"x":3,"y":2,"variables":{"tag":7}},
            {"type":202,"x":6,"y":6,"variables":{"tag":8}},
            {"type":301,"x":7,"y":7,"variables":{"tag":8}},
            {"type":201,"x":9,"y":4,"variables":{"trigger":1,"tag":7,"facing":0}},
            {"type":201,"x":10,"y":4,"variables":{"trigger":1,"tag":7,"facing":2}},
            {"type":201,"x":9,"y":2,"variables":{"trigger":3,"facing":0}},
            {"type":201,"x":10,"y":2,"variables":{"trigger":3,"facing":2}},
            {"type":201,"x":9,"y":6,"variables":{"trigger":2,"facing":0}},
            {"type":201,"x":10,"y":6,"variables":{"trigger":2,"facing":2}}]}
            """,
        };

        /// <summary>
        /// Single throws when the room has no group with this ID or more than one, so a level
        /// change that drops or doubles a group fails right here.
        /// </summary>
        private static TriggerGroup Group(Built b, int roomX, int id)
        {
            return b.Factory[0][0][new Point(roomX, 0)].TriggerGroups.Single(g => g.GroupID == id);
        }

        [Fact]
        public void ActivatingAllTriggersOfAGroupTurnsItAndTheConnectedGroupOn()
        {
            Built b = Built.From(Level);
            // This test and the next spawn the player before touching pads; the bomb and monster
            // test and the unlock test build the world without spawning.
            b.Factory.SpawnPlayer();
            TriggerGroup group = Group(b, 0, 7), across = Group(b, 1, 7);
            var raised = new List<string>();
            group.AllTriggersActivated += g => raised.Add("on");
            group.AllTriggersDeactivated += g => raised.Add("off");
            // Only the group in room 0 has pads, so the connected group in room 1 can turn on only
            // through its link.
            List<ITrigger> pads = group.TriggerObjects.Select(o => o.Trigger).ToList();

            Assert.Equal(2, pads.Count);
            // One pad of two leaves the group off and raises no event, so the group turns on only
            // when every pad is active.
            pads[0].Activate();
            Assert.False(group.IsAllTriggersOn);
            Assert.Empty(raised);
            pads[1].Activate();
            Assert.True(group.IsAllTriggersOn);
            // The group in room 1 with the same ID turns on with no pad of its own being
            // activated.
            Assert.True(across.IsAllTriggersOn);
            Assert.Equal(new[] { "on" }, raised);

            // Reset on one side switches both sides off and raises the off event once, giving
            // exactly "on", "off".
            group.Reset();
            Assert.False(group.IsAllTriggersOn);
            Assert.False(across.IsAllTriggersOn);
            Assert.Equal(new[] { "on", "off" }, raised);
        }

        [Fact]
        public void ActivatingAgainWhileOnThrowsUnlessTheGroupHasGates()
        {
            Built b = Built.From(Level);
            b.Factory.SpawnPlayer();
            ITrigger[] pads = Group(b, 0, 7).TriggerObjects.Select(o => o.Trigger).ToArray();
            ITrigger gatePad = Group(b, 0, 8).TriggerObjects.Single().Trigger;
            Array.ForEach(pads, p => p.Activate());
            gatePad.Activate();

            // Assert.Throws matches the exact type Exception, not a subclass, when a pad is
            // activated again while group 7 is on.
            Assert.Throws<Exception>(() => pads[0].Activate());
            // Group 8 has a gate, so a repeat activation is accepted and the group stays
            // activated.
            gatePad.Activate();
            Assert.True(gatePad.IsGroupActivated);
        }

        [Fact]
        public void BombAndMonsterGroupsTurnOnOnlyByTheirOwnActivation()
        {
            Built b = Built.From(Level);
            TriggerGroup bomb = Group(b, 0, Triggers.BombableDoor), monster = Group(b, 0, Triggers.MonsterDoor);

            string log = Built.Log(() =>
            {
                // Each group is sent the other kind's activation, which only logs a message and
                // leaves it off.
                bomb.ActivateByJennycide();
                monster.ActivateByBomb();
            });
            Assert.Contains("not set to be a monster group", log);
            Assert.Contains("not set to be a bomb group", log);
            Assert.False(bomb.IsAllTriggersOn);
            Assert.False(monster.IsAllTriggersOn);

            bomb.ActivateByBomb();
            monster.ActivateByJennycide();
            // A second monster activation on a group that is already on must not throw or turn it
            // off.
            monster.ActivateByJennycide();
            Assert.True(bomb.IsAllTriggersOn);
            // The bomb group is connected across the rooms like group 7, so the other room's
            // bombable group turns on as well.
            Assert.True(Group(b, 1, Triggers.BombableDoor).IsAllTriggersOn);
            Assert.True(monster.IsAllTriggersOn);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GroupsUnlockedByTheListOrTheProfileStartOn(bool byProfile)
        {
            // Both branches describe the same group, group 7 in room (0, 0) of floor index 0 of
            // MAINPATH, which the test expects to be the level named Mainpath1.
            var unlocked = new List<ITriggerUnlocked>();
            var profile = new Profile();
            if (byProfile)
                profile.Unlocked = (id, zone, floor, x, y) => id == 7 && zone == "MAINPATH" && floor == 0 && x == 0 && y == 0;
            else
                unlocked.Add(new Unlocked { TriggerID = 7, ZoneName = "MAINPATH", FloorIndex = 0, RoomX = 0, RoomY = 0 });

            Built b = Built.From(Level, profile: profile, unlocked: unlocked);

            Assert.True(Group(b, 0, 7).IsAllTriggersOn);
            // Unlocking is per room: group 7 in room 1 stays off, and so does group 8 in the
            // unlocked room.
            Assert.False(Group(b, 1, 7).IsAllTriggersOn);
            Assert.False(Group(b, 0, 8).IsAllTriggersOn);
        }
    }
}
