/*
 * Builds one-room MAINPATH levels with walls at chosen points and checks the wall shadows in the
 * room data and the scene copies made of them. The first test reads the shape found on tile (5, 5)
 * for each set of neighbouring walls. The second fills a WallShadowMap with one probe prefab per
 * ShadowShape, spawns the player and matches each shadow to its copy by position. It then restarts
 * the room to see the copies replaced. ShadowProbe's static list links the prefabs to the checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using UnityEngine;
using World;
using World.Factories;
using World.Implementations;
using Xunit;

namespace WorldTests
{
    /// <summary>
    /// A shadow prefab part that notes each copy made of it.
    /// </summary>
    public class ShadowProbe : MonoBehaviour
    {
        /// <summary>
        /// Static, so it outlives each test; the second test clears it before counting.
        /// </summary>
        public static readonly List<ShadowProbe> Made = new List<ShadowProbe>();

        private void Awake()
        {
            // Awake runs for each copy made, so every copy registers itself here.
            Made.Add(this);
        }
    }

    /// <summary>
    /// The wall shadows of a room.
    /// </summary>
    public class ShadowTests
    {
        /// <summary>
        /// Returns a level name and JSON pair for Built.From: one 1x1 room with the template's
        /// fixed tiles plus an image 0 wall at each given point. For (4, 5) the appended text is
        /// ,{"type":101,"x":4,"y":5,"variables":{"image":0}}.
        /// </summary>
        private static string[] Walls(params Point[] walls)
        {
            string tiles = string.Concat(walls.Select(w => ",{\"type\":101,\"x\":" + w.X + ",\"y\":" + w.Y + ",\"variables\":{\"image\":0}}"));
            return new[] { "Mainpath1", "{\"roomsHorizontal\":1,\"roomsVertical\":1,\"tiles\":[{\"type\":801,\"x\":0,\"y\":0,\"variables\":{\"size\":0}},{\"type\":901,\"x\":8,\"y\":1}" + tiles + "]}" };
        }

        /// <summary>
        /// The shadow on tile (5, 5) from walls on it (S), left of it (L), above it (U) and
        /// above-left (D).
        /// </summary>
        [Theory]
        [InlineData("LU", ShadowShape.LShape)]
        [InlineData("UD", ShadowShape.Horizontal)]
        [InlineData("U", ShadowShape.HorizontalEdge)]
        [InlineData("LD", ShadowShape.Vertical)]
        [InlineData("L", ShadowShape.VerticalEdge)]
        [InlineData("D", ShadowShape.Box)]
        [InlineData("", null)]
        [InlineData("SLUD", null)]
        public void FindShadowTypesPicksTheShapeFromTheCastersAround(string casters, ShadowShape? shape)
        {
            // Where each letter's wall goes around (5, 5); U and D sit one row higher in y.
            var at = new Dictionary<char, Point> { ['S'] = new Point(5, 5), ['L'] = new Point(4, 5), ['U'] = new Point(5, 6), ['D'] = new Point(4, 6) };
            Built b = Built.From(Walls(casters.Select(c => at[c]).ToArray()));

            var shadows = b.Room("MAINPATH", 0, 0, 0).Data.Shadows.Where(s => s.Position == new Point(5, 5));

            // SingleOrDefault also fails if two shadows land on (5, 5). For "LU" the one shadow is
            // an LShape; with no caster, or with a wall on the tile itself as in "SLUD", there is
            // none and null is expected.
            Assert.Equal(shape, shadows.Select(s => (ShadowShape?)s.Shape).SingleOrDefault());
        }

        [Fact]
        public void CreatingTheRoomPutsACopyOfEachShadowUnderItsWallShadows()
        {
            var map = ScriptableObject.CreateInstance<WallShadowMap>();
            foreach (string shape in Enum.GetNames(typeof(ShadowShape)))
            {
                var prefab = new GameObject(shape);
                prefab.AddComponent<ShadowProbe>();
                // Fills the map's serialized fields by name: LShape becomes _lShape and
                // HorizontalEdge becomes _horizontalEdge.
                Engine.SetSerializedField(map, "_" + char.ToLowerInvariant(shape[0]) + shape.Substring(1), prefab.transform);
            }

            // adjust writes the map into the _wallShadowMap field of the object it is handed
            // during the build, before any room is created.
            Built b = Built.From(Walls(new Point(0, 9), new Point(1, 9), new Point(0, 8)), adjust: s => Engine.SetSerializedField(s, "_wallShadowMap", map));
            // Drops any probe registered before the player spawns, so the counts cover only the
            // room's copies.
            ShadowProbe.Made.Clear();
            b.Factory.SpawnPlayer();

            List<ShadowFactory.Shadow> shadows = b.Room("MAINPATH", 0, 0, 0).Data.Shadows;
            // The three walls at (0, 9), (1, 9) and (0, 8) give five shadows, each with one copy.
            Assert.Equal(5, shadows.Count);
            Assert.Equal(shadows.Count, ShadowProbe.Made.Count);
            foreach (ShadowFactory.Shadow shadow in shadows)
            {
                // Copies are matched on X and Y, so Single checks that exactly one copy sits at
                // each shadow.
                Transform copy = ShadowProbe.Made.Single(p => p.transform.position.x == shadow.Position.X && p.transform.position.y == shadow.Position.Y).transform;
                Assert.Equal(shadow.Shape + "(Clone)", copy.name);
                Assert.Equal(Constants.DepthOrder.WallShadow, copy.position.z);
                Assert.Equal("WallShadows", copy.parent.name);
                Assert.Same(b.World.ActiveRoom.Transform, copy.parent.parent);
            }

            List<ShadowProbe> first = ShadowProbe.Made.ToList();
            b.World.RestartRoom(true);
            b.Run();
            Assert.All(first, p => Assert.True(Built.Gone(p)));
            // The list is not cleared, so the restart's fresh set doubles the count from 5 to 10.
            Assert.Equal(2 * shadows.Count, ShadowProbe.Made.Count);
        }
    }
}
