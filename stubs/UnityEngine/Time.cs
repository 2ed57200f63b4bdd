// Stand-in for the Unity engine's Time, Mathf, Random, Application, Debug, Profiler, Resources and AsyncOperation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Frames last as long as Engine.RunFrame is told, 60 Hz by default, and time runs at its
    /// normal speed.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Moves on by one frame in each Engine.RunFrame.
        /// </summary>
        public static float realtimeSinceStartup { get; internal set; }

        public static float deltaTime { get; internal set; } = 1f / 60f;

        public static float timeScale
        {
            get { return 1f; }
        }
    }

    public static class Mathf
    {
        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The stand-in runs as a built player, never in the editor.
        /// </summary>
        public static bool isEditor
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Writes to standard error, prefixed with the level.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message, Object context = null)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Profiler
    {
        public static void BeginSample(string name)
        {
        }

        public static void EndSample()
        {
        }
    }

    /// <summary>
    /// Holds the assets the host put under their paths; no art ships with the project.
    /// </summary>
    public static class Resources
    {
        public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (Assets.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset))
                return asset;
            return null;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (Object asset in Assets.Values)
                if (type.IsInstanceOfType(asset))
                    found.Add(asset);
            return found.ToArray();
        }

        /// <summary>
        /// Done at once: the stand-in keeps nothing to free.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }

    public class AsyncOperation
    {
        public bool isDone
        {
            get { return true; }
        }
    }
}
