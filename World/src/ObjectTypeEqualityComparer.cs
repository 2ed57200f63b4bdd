/*
 * A single shared comparer for ObjectType keys that defers to the type's own == operator and
 * GetHashCode; it is reached through Default, since the constructor is private.
 */
using System.Collections.Generic;

namespace World
{
    internal class ObjectTypeEqualityComparer : IEqualityComparer<ObjectType>
    {
        public static ObjectTypeEqualityComparer Default { get; private set; }

        static ObjectTypeEqualityComparer()
        {
            Default = new ObjectTypeEqualityComparer();
        }

        private ObjectTypeEqualityComparer() { }

        public bool Equals(ObjectType x, ObjectType y)
        {
            return x == y;
        }

        public int GetHashCode(ObjectType obj)
        {
            return obj.GetHashCode();
        }
    }
}
