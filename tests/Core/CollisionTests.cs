/*
 * Tests CollisionEvent on two RectColliders, each on its own child object under a named parent and
 * made fresh for each test. Dispose destroys both parents, and in the stub that also destroys
 * their children.
 */
using System;
using Core.Collision;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace CoreTests
{
    public class CollisionTests : IDisposable
    {
        private readonly GameObject parentOne = new GameObject("player");
        private readonly GameObject parentTwo = new GameObject("wall");
        private readonly RectCollider one;
        private readonly RectCollider two;

        public CollisionTests()
        {
            one = Collider(parentOne);
            two = Collider(parentTwo);
        }

        /// <summary>
        /// The collider's own object is named a, so the ToString test shows that the event names
        /// the parents, not the colliders' objects.
        /// </summary>
        private static RectCollider Collider(GameObject parent)
        {
            RectCollider collider = new GameObject("a").AddComponent<RectCollider>();
            collider.transform.parent = parent.transform;
            return collider;
        }

        public void Dispose()
        {
            Object.Destroy(parentOne);
            Object.Destroy(parentTwo);
        }

        [Fact]
        public void ResolveCallsFirstCollidersCallbackWithBoth()
        {
            RectCollider self = null;
            RectCollider other = null;
            one.CollisionCallback = (s, o) => { self = s; other = o; };
            // Throwing fails the test if Resolve calls the second collider's callback.
            two.CollisionCallback = (s, o) => throw new InvalidOperationException("second collider called");

            new CollisionEvent(one, two).Resolve();

            Assert.Same(one, self);
            Assert.Same(two, other);
        }

        [Fact]
        public void ToStringNamesBothParents()
        {
            Assert.Equal("player vs wall", new CollisionEvent(one, two).ToString());
        }
    }
}
