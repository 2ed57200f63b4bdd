// Stand-in for the Unity engine's Object: names, copies and destroys engine objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Copies the original's GameObject and its components onto a new GameObject, and returns
        /// the copy of the object it was given. As in Unity, a copy is a new object with the
        /// original's serialized fields (public or [SerializeField]); the others start afresh.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject gameObject = original as GameObject;
            Component component = original as Component;
            if (component != null)
                gameObject = component.gameObject;

            if (gameObject == null)
                return Copy(original);

            GameObject copy = new GameObject(gameObject.name + "(Clone)");
            copy.transform.position = gameObject.transform.position;
            Object result = copy;
            foreach (Component c in gameObject.components)
            {
                Component cc = c == gameObject.transform ? copy.transform : copy.Attach((Component)Copy(c));
                if (c == component)
                    result = cc;
            }

            foreach (Component c in copy.components)
                Engine.Awake(c);

            return result;
        }

        private static Object Copy(Object original)
        {
            Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
            copy.objectName = original.objectName;
            for (Type type = original.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                        field.SetValue(copy, field.GetValue(original));
                }
            }

            return copy;
        }

        /// <summary>
        /// Destroys at once: a GameObject goes with its children and components, each
        /// MonoBehaviour getting its OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;

            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                foreach (Transform child in new List<Transform>(gameObject.transform.children))
                    Destroy(child.gameObject);
                foreach (Component c in new List<Component>(gameObject.components))
                    Destroy(c);
                gameObject.transform.parent = null;
            }
            else if (obj is MonoBehaviour)
            {
                Engine.Call(obj, "OnDestroy");
            }

            obj.destroyed = true;
        }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object x, Object y)
        {
            if (ReferenceEquals(x, null))
                return ReferenceEquals(y, null) || y.destroyed;
            if (ReferenceEquals(y, null))
                return x.destroyed;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
