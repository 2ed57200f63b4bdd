/*
 * Builds the level walk from Levels and drives the world through spawning, room changes and
 * restarts. The tests check the active zone, floor, room and entry object, which effect the
 * recorder got and which objects were destroyed. Each change starts with ChangeRoom or RestartRoom
 * and is finished by b.Run; checks on TransitionActive and on logged refusals fall between the
 * two. Resources.Assets is static, so an atlas added for one case is removed again afterwards.
 */
using System.Linq;
using Core;
using Example;
using UnityEngine;
using World;
using World.Implementations;
using World.Implementations.RoomObjects;
using World.Interfaces;
using Xunit;

namespace WorldTests
{
    /// <summary>
    /// Spawning the player, changing room and restarting the room, on the walk of Levels.
    /// </summary>
    public class TransitionTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test starts from a fresh walk with no
        /// player yet.
        /// </summary>
        private readonly Built b = Built.From(Levels.Walk);

        [Fact]
        public void SpawnPlayerPutsThePlayerAtTheLevelSpawn()
        {
            b.Factory.SpawnPlayer();

            // The level spawn tile (4, 4) puts the player at its centre, (4.5, 4.5).
            Assert.Equal(new Vector3(4.5f, 4.5f, 0f), Host.Player.transform.position);
            Assert.Equal("MAINPATH", b.World.ActiveZone.Name);
            Assert.Equal(0, b.World.ActiveFloor.Index);
            Assert.Equal("A1", b.World.ActiveRoom.Transform.name);
            Assert.Equal(2, b.World.ActiveTilesetIndex);
            Assert.Equal(TransportationObjectType.PlayerSpawn, b.World.LastUsedEntryObject.TransportationType);
            Assert.Same(b.World.ActiveRoom, b.World.ActiveFloor.ActiveRoom);
            // Only the floor holding the spawn has an active room; floor 1 of the first zone has
            // none.
            Assert.Null(b.World.Zones[0].Floors[1].ActiveRoom);
            Assert.False(b.World.TransitionActive);
        }

        [Fact]
        public void SpawnPlayerAtASavedPosition()
        {
            b.Factory.SpawnPlayer("FIRE", 0, 0, 0, new Point(7, 2));

            // The saved point (7, 2) becomes (7.5, 2.5), and the saved spawn becomes the entry
            // object in FIRE's room.
            Assert.Equal(new Vector3(7.5f, 2.5f, 0f), Host.Player.transform.position);
            Assert.Equal("FIRE", b.World.ActiveZone.Name);
            Assert.Same(b.Room("FIRE", 0, 0, 0).RoomID, b.World.ActiveRoomID);
            Assert.Same(b.World.ActiveRoomID, b.World.LastUsedEntryObject.RoomID);
        }

        /// <summary>
        /// From A1: the same floor crossfades, another floor or zone fades.
        /// </summary>
        [Theory]
        [InlineData(TransportationObjectType.Door, "MAINPATH", 0, 1, false)]
        [InlineData(TransportationObjectType.EdgeScroll, "MAINPATH", 0, 1, false)]
        [InlineData(TransportationObjectType.Stair, "MAINPATH", 1, 0, true)]
        [InlineData(TransportationObjectType.ZoneDoor, "FIRE", 0, 0, true)]
        [InlineData(TransportationObjectType.Warp, "FIRE", 0, 0, true)]
        public void ChangeRoomGoesThroughTheWayToItsTarget(TransportationObjectType type, string zone, int floor, int roomX, bool fade)
        {
            b.Factory.SpawnPlayer();
            Room a = b.Room("MAINPATH", 0, 0, 0);
            IRoom oldRoom = b.World.ActiveRoom;
            Tree tree = Built.Obj<Tree>(a, ObjectType.Tree);
            // Picks from A1 the one way of the row's type; Single fails if A1 holds none or
            // several.
            ITransportationObject way = a.Data.StaticObjects.OfType<ITransportationObject>().Single(t => t.TransportationType == type);
            // For FIRE floor 0 this gives Rooms/fire1/fire1_atlas; for MAINPATH floor 1 it gives
            // Rooms/mainpath2/mainpath2_atlas.
            string atlasPath = string.Format("Rooms/{0}{1}/{0}{1}_atlas", zone.ToLowerInvariant(), floor + 1);
            var atlas = new Texture2D();
            // Registering a known texture under that path lets the check below tell whether the
            // target floor's atlas was loaded.
            Resources.Assets[atlasPath] = atlas;

            b.World.ChangeRoom(way);
            // ChangeRoom only starts the transition; b.Run finishes it.
            Assert.True(b.World.TransitionActive);
            b.Run();

            Assert.Same(b.Room(zone, floor, roomX, 0).RoomID, b.World.ActiveRoomID);
            Assert.Same(way.Target, b.World.LastUsedEntryObject);
            // The old room object is destroyed even when the next room is on the same floor.
            Assert.True(Built.Gone(oldRoom));
            Assert.Equal(fade ? Recorder.Fade : Recorder.Crossfade, b.Recorder.Calls);
            // A fade gets the way wrapped in a TransportationObjectHolder; a crossfade gets the
            // way itself.
            Assert.Same(way, fade ? ((TransportationObjectHolder)b.Recorder.Object).Actual : b.Recorder.Object);
            Assert.False(b.Recorder.Restarting);
            // Only the fades load the target floor's atlas and tileset; none has a Sabot tile.
            Assert.Equal(fade, atlas == b.World.RoomMeshTileset);
            Assert.Equal(fade ? 0 : 2, b.World.ActiveTilesetIndex);
            Resources.Assets.Remove(atlasPath);
            // The edge tree is shared with B1, so it outlives A1 only when B1 is loaded.
            Assert.Equal(!fade, tree.Component != null);
        }

        [Fact]
        public void ChangeRoomRejectsAWayOutsideTheActiveRoomAndASecondChange()
        {
            b.Factory.SpawnPlayer();
            Room a = b.Room("MAINPATH", 0, 0, 0), b1 = b.Room("MAINPATH", 0, 1, 0);

            // A door in B1 is refused while A1 is active, and the refusal is logged with nothing
            // changed.
            string log = Built.Log(() => b.World.ChangeRoom(Built.Obj<Door>(b1, ObjectType.Door)));
            Assert.Contains("not in the active room", log);
            Assert.False(b.World.TransitionActive);
            Assert.Same(a.RoomID, b.World.ActiveRoomID);

            // This door is in A1, so it starts a transition to B1.
            b.World.ChangeRoom(Built.Obj<Door>(a, ObjectType.Door));
            // While that transition runs, a second ChangeRoom and a RestartRoom are both refused.
            log = Built.Log(() =>
            {
                b.World.ChangeRoom(Built.Obj<Stair>(a, ObjectType.Stair));
                b.World.RestartRoom();
            });
            b.Run();

            // Split gives one more piece than there are matches, so two refusals leave three
            // pieces.
            Assert.Equal(2, log.Split("already in effect").Length - 1);
            Assert.Same(b1.RoomID, b.World.ActiveRoomID);
            // Only the first change's crossfade reaches the recorder.
            Assert.Equal(Recorder.Crossfade, b.Recorder.Calls);
        }

        /// <summary>
        /// Without ignoreEffects the restart fades; with it the recorder sees the no-effects call.
        /// </summary>
        [Theory]
        [InlineData(false, Recorder.Fade)]
        [InlineData(true, Recorder.NoEffects)]
        public void RestartRoomMakesTheActiveRoomAndItsObjectsAnew(bool ignoreEffects, string calls)
        {
            b.Factory.SpawnPlayer();
            IRoomID roomID = b.World.ActiveRoomID;
            IRoom oldRoom = b.World.ActiveRoom;
            Wall wall = Built.Obj<Wall>(b.Room("MAINPATH", 0, 0, 0), ObjectType.Wall);
            // Keeps the wall's scene component from before the restart, which replaces it.
            IRoomObject oldWall = wall.Component;
            ITransportationObject spawn = b.World.LastUsedEntryObject;

            b.World.RestartRoom(ignoreEffects);
            b.Run();

            Assert.Same(roomID, b.World.ActiveRoomID);
            Assert.NotSame(oldRoom, b.World.ActiveRoom);
            Assert.True(Built.Gone(oldRoom));
            // The old wall component is destroyed while the same Wall now holds a new, live one.
            Assert.True(Built.Gone(oldWall));
            Assert.False(Built.Gone(wall.Component));
            Assert.Equal(calls, b.Recorder.Calls);
            Assert.True(b.Recorder.Restarting);
            // The restart passes the entry object wrapped with IsReallyReload set, and Actual is
            // the spawn the player entered by.
            var holder = (TransportationObjectHolder)b.Recorder.Object;
            Assert.True(holder.IsReallyReload);
            Assert.Same(spawn, holder.Actual);
        }
    }
}
