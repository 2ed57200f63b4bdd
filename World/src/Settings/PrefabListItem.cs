/*
 * Base for prefabs that report which object type they represent.
 */
namespace World.Settings {
    using UnityEngine;
    using World.Interfaces;

    public abstract class PrefabListItem : MonoBehaviour {
        public abstract ObjectType Type { get; }
    }
}
