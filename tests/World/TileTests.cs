/*
 * Builds one MAINPATH level of three room columns, spawns the player in B1 before each test and
 * checks the world's tile queries against the level's tiles. The tests cover the tile type and
 * decoration image at a point, the first-set rule of SetTileTypeAt and the bounds of
 * InsideCurrentRoom. They also check how GetTileTypeAtNextRoom and GetTileTypeAt swap answers
 * while a transition to A1 runs and after it ends.
 */
using System;
using Core;
using UnityEngine;
using World;
using World.Implementations.RoomObjects;
using Xunit;

namespace WorldTests
{
    /// <summary>
    /// Tile queries on the active room, B1, a 2x1 room over tiles (10, 0) to (29, 9).
    /// </summary>
    public class TileTests
    {
        /// <summary>
        /// Tile (27, 5) holds a wall and then sand, to test which one wins; (26, 6) holds only an
        /// image 3 decoration; the doors at (9, 4) and (10, 4) sit on either side of the A1–B1
        /// border.
        /// </summary>
        private static readonly string[] Level =
        {
            "Mainpath1", """
            {"roomsHorizontal":3,"roomsVertical":1,"tiles":[
            {"type":801,"x":0,"y":0,"variables":{"size":0}},
            {"type":801,"x":10,"y":0,"variables":{"size":1}},
            {"type":901,"x":12,"y":2},
            {"type":101,"x":11,"y":1,"variables":{"image":0}},
            {"type":101,"x":12,"y":1,"variables":{"image":5}},
            {"type":101,"x":13,"y":1,"variables":{"image":6}},
            {"type":101,"x":14,"y":1,"variables":{"image":7}},
            {"type":101,"x":15,"y":1,"variables":{"image":8}},
            {"type":201,"x":9,"y":4,"variables":{"trigger":0,"facing":0}},
            {"type":201,"x":10,"y":4,"variables":{"trigger":0,"facing":2}},
            {"type":902,"x":20,"y":5},
            {"type":208,"x":21,"y":5},
            {"type":209,"x":22,"y":5},
            {"type":210,"x":23,"y":5},
            {"type":215,"x":24,"y":5},
            {"type":304,"x":25,"y":5,"variables":{"tag":5}},
            {"type":701,"x":26,"y":6,"variables":{"image":3}},
            {"type":101,"x":27,"y":5,"variables":{"image":0}},
            {"type":208,"x":27,"y":5}]}
            """,
        };

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh build with its own
        /// spawned player.
        /// </summary>
        private readonly Built b = Built.From(Level);

        public TileTests()
        {
            b.Factory.SpawnPlayer();
        }

        /// <summary>
        /// Wall images 0, 5, 6, 7 and 8 give Wall and the four corner types. At (27, 5) the wall
        /// listed first beats the sand, and a lone decoration at (26, 6) gives None.
        /// </summary>
        [Theory]
        [InlineData(11, 1, TileType.Wall)]
        [InlineData(12, 1, TileType.WallCornerRightUp)]
        [InlineData(13, 1, TileType.WallCornerUpLeft)]
        [InlineData(14, 1, TileType.WallCornerLeftDown)]
        [InlineData(15, 1, TileType.WallCornerDownRight)]
        [InlineData(10, 4, TileType.Door)]
        [InlineData(20, 5, TileType.Stair)]
        [InlineData(21, 5, TileType.Sand)]
        [InlineData(22, 5, TileType.SpikeFloor)]
        [InlineData(23, 5, TileType.BombWall)]
        [InlineData(24, 5, TileType.Track)]
        [InlineData(25, 5, TileType.FireBasin)]
        [InlineData(27, 5, TileType.Wall)]
        [InlineData(26, 6, TileType.None)]
        public void GetTileTypeAtGivesTheTypeOfTheFirstObjectOnTheTile(int x, int y, TileType type)
        {
            Assert.Equal(type, b.World.GetTileTypeAt(x, y));
        }

        [Fact]
        public void SetTileTypeAtKeepsTheFirstTypeSet()
        {
            // (16, 1) starts empty, so Sand set first stays and the later Wall is ignored. (21, 5)
            // already holds sand from the level, so Wall is ignored there too.
            b.World.SetTileTypeAt(new Point(16, 1), TileType.Sand);
            b.World.SetTileTypeAt(new Point(16, 1), TileType.Wall);
            b.World.SetTileTypeAt(new Point(21, 5), TileType.Wall);

            Assert.Equal(TileType.Sand, b.World.GetTileTypeAt(new Point(16, 1)));
            Assert.Equal(TileType.Sand, b.World.GetTileTypeAt(new Point(21, 5)));
        }

        [Fact]
        public void GetDecorationTypeAtGivesTheImageOrMinusOne()
        {
            // Both the coordinate and the Point overloads are used; a tile without a decoration
            // gives -1.
            Assert.Equal(3, b.World.GetDecorationTypeAt(26, 6));
            Assert.Equal(-1, b.World.GetDecorationTypeAt(new Point(26, 5)));
        }

        /// <summary>
        /// B1 covers x in [10, 30) and y in [0, 10): (29.9, 9.9) is inside, while (30, 5), (9.9,
        /// 5), (15, 10) and (15, -0.1) are not.
        /// </summary>
        [Theory]
        [InlineData(10f, 0f, true)]
        [InlineData(29.9f, 9.9f, true)]
        [InlineData(9.9f, 5f, false)]
        [InlineData(30f, 5f, false)]
        [InlineData(15f, 10f, false)]
        [InlineData(15f, -0.1f, false)]
        public void InsideCurrentRoomCoversTheWholeRoom(float x, float y, bool inside)
        {
            Assert.Equal(inside, b.World.InsideCurrentRoom(new Vector2(x, y)));
            // The Point overload gets floored coordinates, so (29.9, 9.9) becomes (29, 9) and (15,
            // -0.1) becomes (15, -1), with the same answers.
            Assert.Equal(inside, b.World.InsideCurrentRoom(new Point((int)Math.Floor(x), (int)Math.Floor(y))));
        }

        [Fact]
        public void GetTileTypeAtNextRoomAnswersForTheTargetDuringTheTransition()
        {
            var door = new Point(9, 4);
            // The door at (9, 4) is in A1, which is not loaded, and with no transition there is no
            // next room to ask.
            Assert.Equal(TileType.None, b.World.GetTileTypeAtNextRoom(door));

            // The door picked in B1 leads to A1.
            b.World.ChangeRoom(Built.Obj<Door>(b.Room("MAINPATH", 0, 1, 0), ObjectType.Door));
            // The callback runs while the transition is still going: the next room is A1, where
            // the door is, while B1 is still the active room.
            b.Run(() =>
            {
                Assert.Equal(TileType.Door, b.World.GetTileTypeAtNextRoom(door));
                Assert.Equal(TileType.None, b.World.GetTileTypeAt(door));
            });

            // Once the transition ends A1 is active, so the plain query sees the door and the
            // next-room query has nothing.
            Assert.Equal(TileType.None, b.World.GetTileTypeAtNextRoom(door));
            Assert.Equal(TileType.Door, b.World.GetTileTypeAt(door));
        }
    }
}
