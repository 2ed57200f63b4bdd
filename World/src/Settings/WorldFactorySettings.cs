/*
 * Serialized settings asset that gives the world factory its prefab list, level files, debug level
 * files and wall shadow map through read-only accessors. UseDebugWorld reads the DebugWorld flag
 * of the linked LocalDebug asset, so that asset must be assigned before the flag is read.
 */
namespace World.Settings {
    using UnityEngine;
    using Core.ConstantTypes;

    public class WorldFactorySettings : ScriptableObject {
        [SerializeField]
        private PrefabList _prefabMap = null;
        internal PrefabList PrefabList {
            get {
                return _prefabMap;
            }
        }

        [SerializeField]
        private TextAsset[] _levelFiles = null;

        internal TextAsset[] LevelFiles {
            get {
                return _levelFiles;
            }
        }

        [SerializeField]
        private LocalDebug _localDebug = null;

        [SerializeField]
        private TextAsset[] _debugLevelFiles = null;

        internal TextAsset[] DebugLevelFiles {
            get {
                return _debugLevelFiles;
            }
        }

        [SerializeField]
        private WallShadowMap _wallShadowMap = null;

        internal WallShadowMap WallShadowMap {
            get {
                return _wallShadowMap;
            }
        }

        internal bool UseDebugWorld {
            get {
                return _localDebug.DebugWorld;
            }
        }
    }
}
