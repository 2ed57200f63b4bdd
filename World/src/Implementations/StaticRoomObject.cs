/*
 * Base for room objects read from level tiles. It keeps the prefab and tile position, instantiates
 * the prefab on demand and forwards room transition calls to the spawned component. Creation is
 * reference counted, so repeated CreateObject calls share one instance and only the matching last
 * Destroy removes it. Subclasses fill the component in SetCustomData and release their references
 * in CustomDestroy.
 */
namespace World.Implementations {
    using UnityEngine;
    using Interfaces;
    using Settings;
    using System;
    using Core;
    using Construction;

    internal class StaticRoomObject : IStaticRoomObject, IRoomObjectTransitions {
        private int creationCount;

        internal StaticRoomObject(PrefabListItem prefab, Point tilePosition) {
            this.Prefab = prefab;
            this.TilePosition = tilePosition;
            creationCount = 0;
        }

        public ObjectType Type {
            get {
                return this.Prefab.Type;
            }
        }

        internal PrefabListItem Prefab { get; private set; }
        internal Point TilePosition { get; private set; }
        internal IRoomObject Component { get; private set; }

        internal virtual TileType TileType {
            get {
                return TileType.None;
            }
        }

        /// <summary>
        /// Only the first call instantiates. Later calls detach the existing component from its
        /// parent and return it; for example, a second call leaves the count at 2 and the object
        /// unparented.
        /// </summary>
        public IRoomObject CreateObject(IRoom owner) {
            creationCount++;
            if (creationCount > 1) {
                Component.Transform.parent = null;
                return Component;
            }

            Component = UnityEngine.Object.Instantiate(this.Prefab) as IRoomObject;
            Component.Transform.parent = owner.Transform;
            // Runs after Component is assigned, since subclasses cast and fill Component.
            this.SetCustomData();
            Component.CreateVisuals(TilePosition, owner);
            return Component;
        }

        /// <summary>
        /// Each call undoes one CreateObject. Teardown happens when the count returns to 0, in the
        /// order visuals, subclass cleanup, then the GameObject; extra calls only log an error.
        /// </summary>
        public void Destroy(IRoom owner) {
            creationCount--;
            if (creationCount == 0) {
                Component.DestroyVisuals(owner);
                this.CustomDestroy();
                UnityEngine.Object.Destroy(Component.Transform.gameObject);
                Component = null;
            } else if (creationCount < 0) {
                Debug.LogError("Destroying an object more times than it have been created.");
            }
        }

        protected virtual void SetCustomData() { }
        protected virtual void CustomDestroy() { }

        #region IRoomObjectTransitions

        /// <summary>
        /// These forwards need the component to exist, which holds between the first CreateObject
        /// and the final Destroy.
        /// </summary>
        public void EnterTransitionBegin() {
            Component.EnterTransitionBegin();
        }

        public void EnterTransitionTick(float f) {
            Component.EnterTransitionTick(f);
        }

        public void EnterTransitionEnd() {
            Component.EnterTransitionEnd();
        }

        public void ExitTransitionBegin() {
            Component.ExitTransitionBegin();
        }

        public void ExitTransitionTick(float f) {
            Component.ExitTransitionTick(f);
        }

        public void ExitTransitionEnd() {
            Component.ExitTransitionEnd();
        }

        public void PreExitBegin() {
            Component.PreExitBegin();
        }

        public void PreExitTick(float f) {
            Component.PreExitTick(f);
        }

        public void PreExitEnd() {
            Component.PreExitEnd();
        }

        #endregion
    }
}
