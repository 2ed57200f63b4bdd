// Stand-in for the Unity engine's own part: the player loop that calls a MonoBehaviour's Awake,
// Start, Update and OnDestroy, and the asset loader that fills serialized fields.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        /// <summary>
        /// Runs one frame of the given length: Time moves on by it, each new MonoBehaviour gets
        /// Start once, then each live one gets Update.
        /// </summary>
        public static void RunFrame(float seconds = 1f / 60f)
        {
            Time.deltaTime = seconds;
            Time.realtimeSinceStartup += Time.deltaTime;
            behaviours.RemoveAll(b => b == null);
            List<MonoBehaviour> live = new List<MonoBehaviour>(behaviours);
            foreach (MonoBehaviour behaviour in live)
            {
                if (!behaviour.started && behaviour != null)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }

            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour != null)
                    Call(behaviour, "Update");
            }
        }

        /// <summary>
        /// Sets a serialized field of an asset or component, as the engine does when it loads one.
        /// </summary>
        public static void SetSerializedField(Object target, string field, object value)
        {
            for (System.Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, Members);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return;
                }
            }

            throw new System.MissingFieldException(target.GetType().Name, field);
        }

        internal static void Awake(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour == null)
                return;

            behaviour.started = false;
            behaviours.Add(behaviour);
            Call(behaviour, "Awake");
        }

        internal static void Call(Object target, string method)
        {
            for (System.Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, Members | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (info != null)
                {
                    info.Invoke(target, null);
                    return;
                }
            }
        }
    }
}
