/*
 * Maps each object type to its prefab. BuildMap indexes the serialized entries once, and must run
 * before any lookup because the map is null until then.
 */
namespace World.Settings {
    using System;
    using UnityEngine;
    using World.Interfaces;
    using System.Collections.Generic;
    using World.Settings;

    internal class PrefabList : ScriptableObject {
        [SerializeField]
        private PrefabListItem[] _entries = null;

        private Dictionary<ObjectType, PrefabListItem> map;

        /// <summary>
        /// Returns null for a type with no entry rather than throwing.
        /// </summary>
        public PrefabListItem this[ObjectType index] {
            get {
                if (map.ContainsKey(index)) {
                    return map[index];
                }

                return null;
            }
        }

        public bool Contains(ObjectType type) {
            return map.ContainsKey(type);
        }

        public void BuildMap() {
            map = new Dictionary<ObjectType, PrefabListItem>(ObjectTypeEqualityComparer.Default);
            for (int index = 0; index < _entries.Length; index++) {
                var item = _entries[index];
                if (item == null) {
                    Debug.LogWarning($"No prefab link for item number {index}.", this);
                    continue;
                }

                try {
                    // A duplicate type makes Add throw; the warning is logged and the first entry
                    // for that type is kept.
                    map.Add(item.Type, item);
                } catch (Exception e) {
                    Debug.LogWarning($"Invalid entry in prefab map at index {index}.\n{e}", this);
                }
            }
        }
    }
}
