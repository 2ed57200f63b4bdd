using System;
using System.Collections.Generic;
using System.IO;
using Core;
using Core.ConstantTypes;
using UnityEngine;
using World;
using World.Components;
using World.Settings;

namespace Example
{
    /// <summary>
    /// The host's part, which the engine and its editor do for the game: the prefabs, the assets
    /// with their serialized fields, the language files and the objects that run each frame.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Gets the blank placeholder that the player spawn moves.
        /// </summary>
        public static GameObject Player { get; private set; }

        /// <summary>
        /// Makes the prefabs and assets, as the engine's asset loader would, with the level files
        /// given.
        /// </summary>
        public static WorldFactorySettings CreateSettings(TextAsset[] levelFiles, bool debugWorld = false)
        {
            Player = new GameObject("Player");
            var prefabs = new List<PrefabListItem>
            {
                Prefab<RoomComponent>(ObjectType.Room),
                Prefab<WallComponent>(ObjectType.Wall),
                Prefab<StatueComponent>(ObjectType.Statue),
                Prefab<DoorComponent>(ObjectType.Door),
                Prefab<DoorComponent>(ObjectType.ZoneDoor),
                Prefab<DoorComponent>(ObjectType.Warp),
                Prefab<GateComponent>(ObjectType.Gate),
                Prefab<ChestComponent>(ObjectType.Chest),
                Prefab<SignComponent>(ObjectType.Sign),
                Prefab<TreeComponent>(ObjectType.Tree),
                Prefab<AnimatedTileComponent>(ObjectType.AnimatedTile),
                Prefab<TriggeredEventComponent>(ObjectType.TriggeredEvent),
                Prefab<CutTriggerComponent>(ObjectType.CutTrigger),
                Prefab<RemarkableComponent>(ObjectType.Remarkable),
                Prefab<DecorationComponent>(ObjectType.Decoration),
                Prefab<CrystalComponent>(ObjectType.TriggerCrystal),
                Prefab<TriggerObjectComponent>(ObjectType.TriggerPad),
                Prefab<TriggerObjectComponent>(ObjectType.TriggerTorch),
                Prefab<TriggerObjectComponent>(ObjectType.TriggerFireBasin),
                Prefab<PlayerSpawnComponent>(ObjectType.PlayerSpawn),
                Prefab<PlayerSpawnComponent>(ObjectType.TeleportDestination),
                Prefab<StairComponent>(ObjectType.Stair),
                Prefab<EdgeScrollComponent>(ObjectType.EdgeScroll),
                Prefab<RoomObjectComponent>(ObjectType.SpikeFloor),
                Prefab<RoomObjectComponent>(ObjectType.Sand),
                Prefab<RoomObjectComponent>(ObjectType.BombBlock),
                Prefab<RoomObjectComponent>(ObjectType.Track),
            };

            ScriptableObject prefabList = ScriptableObject.CreateInstance("PrefabList");
            Engine.SetSerializedField(prefabList, "_entries", prefabs.ToArray());

            WallShadowMap wallShadowMap = ScriptableObject.CreateInstance<WallShadowMap>();
            foreach (string shape in new[] { "_lShape", "_horizontalEdge", "_verticalEdge", "_box", "_horizontal", "_vertical" })
                Engine.SetSerializedField(wallShadowMap, shape, new GameObject(shape).transform);

            LocalDebug localDebug = ScriptableObject.CreateInstance<LocalDebug>();
            Engine.SetSerializedField(localDebug, "_debugWorld", debugWorld);

            WorldFactorySettings settings = ScriptableObject.CreateInstance<WorldFactorySettings>();
            Engine.SetSerializedField(settings, "_prefabMap", prefabList);
            Engine.SetSerializedField(settings, "_levelFiles", debugWorld ? new TextAsset[0] : levelFiles);
            Engine.SetSerializedField(settings, "_debugLevelFiles", debugWorld ? levelFiles : new TextAsset[0]);
            Engine.SetSerializedField(settings, "_localDebug", localDebug);
            Engine.SetSerializedField(settings, "_wallShadowMap", wallShadowMap);
            return settings;
        }

        /// <summary>
        /// Reads each level file of the folder as a TextAsset named as the file, such as "Fire2".
        /// </summary>
        public static TextAsset[] LoadLevels(string folder)
        {
            var levels = new List<TextAsset>();
            foreach (string path in Directory.GetFiles(folder, "*.json"))
                levels.Add(new TextAsset(File.ReadAllText(path)) { name = Path.GetFileNameWithoutExtension(path) });
            return levels.ToArray();
        }

        /// <summary>
        /// Reads the language files, English.txt and Danish.txt, into Constants.TextAssets.
        /// </summary>
        public static void LoadTexts(string folder)
        {
            for (Languages language = 0; language < Languages.Num; language++)
                Constants.TextAssets[(int)language] = new TextAsset(File.ReadAllText(Path.Combine(folder, language + ".txt"))) { name = language.ToString() };
        }

        /// <summary>
        /// Puts UpdateManager and TextFetcher on a GameObject. UpdateManager gets plain input and
        /// collision updaters and a coroutine manager, and ticks the given action each frame.
        /// </summary>
        public static TextFetcher StartGame(Action tick)
        {
            GameObject game = new GameObject("Game");
            game.AddComponent<UpdateManager>();
            UpdateManager.Input = new Updatable(null);
            UpdateManager.Collision = new Updatable(null);
            UpdateManager.Coroutines = new Coroutines.Manager("Coroutines");
            UpdateManager.Add(new Updatable(tick));
            return game.AddComponent<TextFetcher>();
        }

        private static PrefabListItem Prefab<T>(ObjectType type) where T : PrefabListItem, new()
        {
            T prefab = new GameObject(type.ToString()).AddComponent<T>();
            Engine.SetSerializedField(prefab, "_type", type);
            if (prefab is PlayerSpawnComponent)
                Engine.SetSerializedField(prefab, "_player", Player);
            return prefab;
        }

        /// <summary>
        /// An item of UpdateManager that runs an action, or nothing, each Tick.
        /// </summary>
        private class Updatable : IUpdatable
        {
            private readonly Action tick;

            public Updatable(Action tick)
            {
                this.tick = tick;
            }

            public int UpdateOrder { get { return 0; } }
            public int StartOrder { get { return 0; } }
            public void Initialize() { }
            public void Cleanup() { }
            public void LateTick() { }

            public void Tick()
            {
                if (tick != null)
                    tick();
            }
        }
    }
}
