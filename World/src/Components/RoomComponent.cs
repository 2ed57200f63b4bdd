namespace World.Components
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using Factories;
    using Implementations;
    using Interfaces;
    using Settings;
    using UnityEngine;

    /// <summary>
    /// The prefab component of a room. It creates the room's objects, in batches or all at once,
    /// and passes each transition step on to them.
    /// </summary>
    public class RoomComponent : PrefabListItem, IRoom
    {
        [SerializeField]
        private ObjectType _type = ObjectType.Room;

        private RoomSetupData data;
        private List<IRoomObject> created = new List<IRoomObject>();

        public override ObjectType Type
        {
            get { return _type; }
        }

        public Transform Transform
        {
            get { return transform; }
        }

        public bool HaveFinishedLoading
        {
            get { return created.Count == data.StaticObjects.Count; }
        }

        /// <summary>
        /// Keeps the data and creates the wall shadows when a shadow map is set.
        /// </summary>
        public void Initialize(RoomSetupData data)
        {
            this.data = data;
            if (data.WallShadowMap != null)
                ShadowFactory.CreateShadows(data.ID, data.WallShadowMap);
        }

        /// <summary>
        /// Creates objects until the world's loading time for one frame is used up, at least one.
        /// </summary>
        public float LoadNextBatch()
        {
            Stopwatch watch = Stopwatch.StartNew();
            float timeForLoading = data.Floor.Zone.World.TimeForLoadingPerFrame;
            do
            {
                CreateNext();
            } while (!HaveFinishedLoading && watch.Elapsed.TotalSeconds < timeForLoading);

            return data.StaticObjects.Count == 0 ? 1f : (float)created.Count / data.StaticObjects.Count;
        }

        public void LoadAll()
        {
            while (!HaveFinishedLoading)
                CreateNext();
        }

        /// <summary>
        /// Destroys each object it created. withMat is for the renderer, which draws nothing here.
        /// </summary>
        public void Destroy(bool withMat)
        {
            for (int i = 0; i < created.Count; i++)
                data.StaticObjects[i].Destroy(this);
            created.Clear();
        }

        private void CreateNext()
        {
            if (!HaveFinishedLoading)
                created.Add(data.StaticObjects[created.Count].CreateObject(this));
        }

        public void PreExitBegin(ITransportationObject transportationObject)
        {
            created.ForEach(o => o.PreExitBegin());
        }

        public void PreExitTick(float f)
        {
            created.ForEach(o => o.PreExitTick(f));
        }

        public void PreExitEnd()
        {
            created.ForEach(o => o.PreExitEnd());
        }

        public void ExitTransitionBegin(ITransportationObject transportationObject)
        {
            created.ForEach(o => o.ExitTransitionBegin());
        }

        public void ExitTransitionTick(float f)
        {
            created.ForEach(o => o.ExitTransitionTick(f));
        }

        public void ExitTransitionEnd()
        {
            created.ForEach(o => o.ExitTransitionEnd());
        }

        public void EnterTransitionBegin(ITransportationObject transportationObject)
        {
            created.ForEach(o => o.EnterTransitionBegin());
        }

        public void EnterTransitionTick(float f)
        {
            created.ForEach(o => o.EnterTransitionTick(f));
        }

        public void EnterTransitionEnd()
        {
            created.ForEach(o => o.EnterTransitionEnd());
        }
    }
}
