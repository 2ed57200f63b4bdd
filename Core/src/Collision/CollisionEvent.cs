/*
 * Pairs two rectangle colliders; Resolve hands the second to the first's Collision method, and
 * ToString names both colliders' parent game objects.
 */
using System;

namespace Core.Collision
{
	class CollisionEvent
	{
		private RectCollider one;
		private RectCollider two;

		public CollisionEvent(RectCollider one, RectCollider two)
		{
			this.one = one;
			this.two = two;
		}

		public void Resolve()
		{
			one.Collision(two);
		}

        public override String ToString()
        {
            return one.transform.parent.gameObject.name + " vs " + two.transform.parent.gameObject.name;
        }
	}
}
