/*
 * Runs one scene-wide update loop over IUpdatable items, each registered under a layer. Add and
 * Remove only queue entries, in double-buffered add and remove lists; Add uses a static list
 * instead until a manager exists. Each frame Update merges queued adds into the items list, sorted
 * by UpdateOrder, and initializes them. It then ticks input, the items on unpaused layers,
 * collision and coroutines, late-ticks the items, collision and coroutines, and finally cleans up
 * and drops queued removals. Pausing a layer skips its items and stops that layer's stopwatch,
 * which gives each layer its own clock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Core.Utility;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Core
{
    public class UpdateManager : MonoBehaviour
    {
        public delegate void PauseEventFunc(UpdateLayer layer, bool pause);

        /// <summary>
        /// There are stopwatches for eleven layers but pausedLayers holds ten, so only layer
        /// indices 0 to 9 have a pause flag.
        /// </summary>
        private const int LayerCount = 11;
        private const int PausableLayerCount = 10;

        /// <summary>
        /// Holds entries added before any manager has run Awake; Awake replays them through Add and
        /// then clears this list. Being static, it outlives scene instances.
        /// </summary>
        private static List<Entry> globalBufferedItems = new List<Entry>();

        /// <summary>
        /// Add, IsValid and the layer-time getters cope with this being null; the other static
        /// members use it directly and throw NullReferenceException when there is no manager.
        /// </summary>
        private static UpdateManager instance;

        private static Comparison<IUpdatable> sortComparer;
        /// <summary>
        /// GetLayerStopwatch creates these lazily and ResetAllTimers discards them, so every layer
        /// clock starts again from zero after the live manager is destroyed.
        /// </summary>
        private static Stopwatch[] layerTimers;

        /// <summary>
        /// Only AddBufferedObjects and RemoveOldObjects change this list, and they run outside the
        /// tick loops. Add and Remove therefore queue instead of editing it, because changing a
        /// List during foreach throws InvalidOperationException.
        /// </summary>
        private List<Entry> items;
        /// <summary>
        /// Two add buffers, with newItemIndex choosing the one Add writes to.
        /// </summary>
        private List<Entry>[] newItems;
        private int newItemIndex;

        /// <summary>
        /// Two remove buffers, with oldItemIndex choosing the one Remove writes to.
        /// </summary>
        private List<Entry>[] oldItems;
        private int oldItemIndex;

        /// <summary>
        /// Indexed by layer number; each flag starts false, so every layer runs until it is paused.
        /// </summary>
        private bool[] pausedLayers;

        /// <summary>
        /// Services ticked at fixed points in Update rather than from the items list. Update calls
        /// them without a null check, so they must be assigned before the first frame.
        /// </summary>
        private IUpdatable coroutines;
        private IUpdatable collision;
        private IUpdatable input;

        /// <summary>
        /// Stopwatch ticks per second. Divide GetLayerTime by this to get seconds: for example,
        /// 20,000,000 ticks at 10,000,000 per second is 2 seconds.
        /// </summary>
        public static long GetLayerTimeFrequency()
        {
            return Stopwatch.Frequency;
        }

        /// <summary>
        /// On first use this builds all eleven stopwatches already running, then stops those of
        /// pausable layers that are currently paused, so each clock starts out matching its pause
        /// flag. That check is skipped when no manager exists, because the flags live on the
        /// instance.
        /// </summary>
        private static Stopwatch GetLayerStopwatch(UpdateLayer layer)
        {
            if (layerTimers == null)
            {
                layerTimers = new Stopwatch[LayerCount];
                for (int i = 0; i < layerTimers.Length; i++)
                {
                    layerTimers[i] = Stopwatch.StartNew();

                    if (instance != null && i < PausableLayerCount && GetPause((UpdateLayer)i))
                    {
                        layerTimers[i].Stop();
                    }
                }
            }

            return layerTimers[(int)layer];
        }

        /// <summary>
        /// Dropping the array makes the next GetLayerStopwatch call build fresh timers.
        /// </summary>
        private static void ResetAllTimers()
        {
            layerTimers = null;
        }

        /// <summary>
        /// Counts only the time the layer spent unpaused, because pausing stops its stopwatch.
        /// </summary>
        public static long GetLayerTime(UpdateLayer layer)
        {
            return GetLayerStopwatch(layer).ElapsedTicks;
        }

        /// <summary>
        /// Valid only for layer indices 0 to 9, the slots of pausedLayers.
        /// </summary>
        public static bool GetPause(UpdateLayer layer)
        {
            return instance.pausedLayers[(int)layer];
        }

        /// <summary>
        /// Pausing stops the layer's timer and unpausing starts it again.
        /// </summary>
        public static void SetPause(UpdateLayer layer, bool pause)
        {
            // Repeating the current state does no harm: Stop on a stopped stopwatch and Start on a
            // running one change nothing.
            instance.pausedLayers[(int)layer] = pause;
            if (pause)
                GetLayerStopwatch(layer).Stop();
            else
                GetLayerStopwatch(layer).Start();
        }

        /// <summary>
        /// Pauses and stops every pausable layer, then unpauses and restarts only the given one.
        /// For example, layer 2 ends up as the only false flag among indices 0 to 9. Layer 10 is
        /// not touched by this loop.
        /// </summary>
        public static void PauseAllExcept(UpdateLayer layer)
        {
            for (int i = 0; i < PausableLayerCount; i++)
            {
                instance.pausedLayers[i] = true;
                GetLayerStopwatch((UpdateLayer)i).Stop();
            }

            instance.pausedLayers[(int)layer] = false;
            GetLayerStopwatch(layer).Start();
        }

        /// <summary>
        /// Counts for the latest frame: the entries in items at the end of Update, and the entries
        /// drained from the add and remove buffers, summed over all passes.
        /// </summary>
        private int itemCount;
        private int newItemCount;
        private int oldItemCount;

        /// <summary>
        /// The add buffer that Add writes to; it switches whenever ApplyBuffer flips newItemIndex.
        /// </summary>
        private List<Entry> CurrentAddList
        {
            get { return newItems[newItemIndex]; }
        }

        private List<Entry> CurrentRemoveList
        {
            get { return oldItems[oldItemIndex]; }
        }

        /// <summary>
        /// Other systems install the services through these setters. Both the getters and the
        /// setters go through instance, so they need a live manager.
        /// </summary>
        public static IUpdatable Coroutines
        {
            get
            {
                return instance.coroutines;
            }
            set
            {
                instance.coroutines = value;
            }
        }

        public static IUpdatable Collision
        {
            get
            {
                return instance.collision;
            }
            set
            {
                instance.collision = value;
            }
        }

        public static IUpdatable Input
        {
            get
            {
                return instance.input;
            }
            set
            {
                instance.input = value;
            }
        }

        /// <summary>
        /// Because the comparison goes through UnityEngine.Object's equality operator, a manager
        /// that has been destroyed also counts as null here.
        /// </summary>
        public static bool IsValid
        {
            get
            {
                return instance != null;
            }
        }

        /// <summary>
        /// startTime keeps the previous frame's realtimeSinceStartup reading, so Update can take
        /// the real-time difference between frames.
        /// </summary>
        private float startTime;
        private float time;
        private float accumulation;

        /// <summary>
        /// The first manager claims instance and builds its buffers. A later one destroys its own
        /// game object and returns before it touches shared state. Replaying the buffered entries
        /// through Add puts them into the add buffer of the manager that now exists, so they start
        /// on its first Update.
        /// </summary>
        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
            else
            {
                Destroy(gameObject);

                Debug.LogWarning("More than one UpdateManager in the scene.");
                return;
            }

            items = new List<Entry>();
            newItems = new List<Entry>[2];
            newItems[0] = new List<Entry>();
            newItems[1] = new List<Entry>();
            newItemIndex = 0;

            oldItems = new List<Entry>[2];
            oldItems[0] = new List<Entry>();
            oldItems[1] = new List<Entry>();
            oldItemIndex = 0;

            pausedLayers = new bool[PausableLayerCount];

            SetupSorting();

            foreach (Entry e in globalBufferedItems)
            {
                Add(e.Item, e.Layer);
            }

            globalBufferedItems.Clear();
        }

        /// <summary>
        /// Seeds the clock so that the first Update measures real time from Start rather than from
        /// zero.
        /// </summary>
        private void Start()
        {
            startTime = Time.realtimeSinceStartup;
            accumulation = 0;
            time = startTime;
        }

        private void OnDestroy()
        {
            // A second manager destroying itself in Awake leaves the live manager's timers alone.
            if (instance == this)
                ResetAllTimers();
        }

        private void SetupSorting()
        {
            if (sortComparer == null)
            {
                sortComparer = delegate(IUpdatable x, IUpdatable y)
                {
                    return x.UpdateOrder.CompareTo(y.UpdateOrder);
                };
            }
        }

        /// <summary>
        /// Pairs an item with the layer it was added under; the same item can be registered on
        /// several layers as separate entries. Its members pass through to the item, and
        /// IsLayerPaused reads the manager's flag for that layer on every call.
        /// </summary>
        internal class Entry : IUpdatable
        {
            public UpdateLayer Layer;
            public IUpdatable Item;

            public Entry(UpdateLayer layer, IUpdatable item)
            {
                this.Layer = layer;
                this.Item = item;
            }

            public int UpdateOrder
            {
                get { return Item.UpdateOrder; }
            }

            public int StartOrder
            {
                get { return Item.StartOrder; }
            }

            public void Initialize()
            {
                Item.Initialize();
            }

            public void Cleanup()
            {
                Item.Cleanup();
            }

            public void Tick()
            {
                Item.Tick();
            }

            public void LateTick()
            {
                Item.LateTick();
            }

            public bool IsLayerPaused
            {
                get { return GetPause(Layer); }
            }
        }

        /// <summary>
        /// Throws on null and on an item already queued or running on the same layer. With no
        /// manager, the entry goes into globalBufferedItems without a duplicate check. Otherwise
        /// the entry is placed in the current add buffer by StartOrder, and entries with equal
        /// StartOrder keep the order of their calls.
        /// </summary>
        public static void Add(IUpdatable item, UpdateLayer layer = UpdateLayer.World)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item", "item is null.");
            }

            Entry e = new Entry(layer, item);

            if (instance == null)
            {
                globalBufferedItems.Add(e);
                return;
            }

            // Both add buffers are scanned, because either one can hold pending entries.
            for (int i = 0; i < 2; i++)
            {
                foreach (Entry ent in instance.newItems[i])
                {
                    if (ent.Item == item && ent.Layer == layer)
                        throw new ArgumentException("The item already exists in the update manager.", "item");
                }
            }

            bool alreadyExists = false;

            foreach (Entry ent in instance.items)
            {
                if (ent.Item == item && ent.Layer == layer)
                {
                    alreadyExists = true;
                }
            }

            if (alreadyExists)
                throw new ArgumentException("The item already exists in the update manager.", "item");

            // Keeping the add buffer sorted by StartOrder makes ApplyBuffer initialize lower
            // StartOrders first.
            int insertIndex = instance.GetInsertIndex(e, instance.CurrentAddList,
                                                      StartOrderComparer.Default);

            instance.CurrentAddList.Insert(insertIndex, e);
        }

        /// <summary>
        /// Queues the removal for the end of the current or next Update, and the item keeps ticking
        /// until then. Throws on null, on an entry already queued for removal, and when the item is
        /// neither pending in an add buffer nor running on that layer.
        /// </summary>
        public static void Remove(IUpdatable item, UpdateLayer layer = UpdateLayer.World)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item", "item is null.");
            }

            for (int i = 0; i < 2; i++)
            {
                foreach (Entry ent in instance.oldItems[i])
                {
                    if (ent.Item == item && ent.Layer == layer)
                        throw new ArgumentException("The item is already scheduled for removal.", "item");
                }
            }

            bool existsAnywhere = false;
            for (int i = 0; i < 2; i++)
            {
                foreach (Entry ent in instance.newItems[i])
                {
                    if (ent.Item == item && ent.Layer == layer)
                    {
                        existsAnywhere = true;
                        break;
                    }
                }
            }

            if (!existsAnywhere)
            {
                foreach (Entry ent in instance.items)
                {
                    if (ent.Item == item && ent.Layer == layer)
                    {
                        existsAnywhere = true;
                        break;
                    }
                }
            }

            if (!existsAnywhere)
                throw new ArgumentException("Can't remove an item that is not in the manager.", "item");

            // GetEntry returns the Entry object that is already registered. RemoveOldObjects can
            // then take that same reference out of items and out of the add buffers.
            Entry e = GetEntry(item, layer);

            // Sorted by StartOrder; RemoveOldObjects walks the list backwards, so higher
            // StartOrders are cleaned up first.
            int insertIndex = instance.GetInsertIndex(e, instance.CurrentRemoveList,
                                                      StartOrderComparer.Default, true);

            if (insertIndex >= 0)
            {
                instance.CurrentRemoveList.Insert(insertIndex, e);
            }
        }

        /// <summary>
        /// Searches both add and remove buffers, then the running items, and returns the first
        /// entry with a matching item and layer, or null if there is none.
        /// </summary>
        private static Entry GetEntry(IUpdatable item, UpdateLayer layer = UpdateLayer.World)
        {
            for (int i = 0; i < 2; i++)
            {
                foreach (Entry ent in instance.newItems[i])
                {
                    if (ent.Layer == layer && ent.Item == item)
                        return ent;
                }

                foreach (Entry ent in instance.oldItems[i])
                {
                    if (ent.Layer == layer && ent.Item == item)
                        return ent;
                }
            }

            foreach (Entry ent in instance.items)
            {
                if (ent.Layer == layer && ent.Item == item)
                    return ent;
            }

            return null;
        }

        /// <summary>
        /// Returns the slot after any run of entries with an equal order under the comparer, so
        /// items with equal order keep their insertion order. A BinarySearch hit means the same
        /// Entry is already present: it throws, or returns -1 if throwException is false.
        /// </summary>
        private int GetInsertIndex(Entry entry, List<Entry> targetList, IComparer<Entry> comparer,
                                   bool throwException = true)
        {
            // Example: with StartOrders [1, 3, 3, 5] and a new entry of order 3, BinarySearch
            // calls Compare(listItem, entry), which gives 1 for equal orders. The search therefore
            // misses with complement 1. The loop then calls Compare(entry, listItem), which is
            // again 1 against each 3, and stops at index 3, just before the 5.
            int insertIndex = targetList.BinarySearch(entry, comparer);
            if (insertIndex < 0)
            {
                insertIndex = ~insertIndex;
                // The entries from here on have an order at least the entry's, so the comparer
                // puts the entry after one only when their orders are equal.
                while (insertIndex < targetList.Count &&
                       comparer.Compare(entry, targetList[insertIndex]) > 0)
                {
                    insertIndex++;
                }
            }
            else if (throwException)
            {
                // AlreadyExistsException always throws, so this path never reaches the return
                // below.
                AlreadyExistsException(entry);
            }
            else
            {
                return -1;
            }

            return insertIndex;
        }

        private void AlreadyExistsException(Entry item)
        {
            throw new ArgumentException(String.Format("The object {0} have already been added.", item.Item));
        }

        /// <summary>
        /// Additions take effect before this frame's ticks and removals after them. An entry added
        /// while items are ticking first runs next frame, and one removed while they tick still
        /// gets this frame's LateTick.
        /// </summary>
        private void Update()
        {
            time = Time.realtimeSinceStartup;
            float passedTime = time - startTime;
            accumulation += passedTime;
            startTime = time;
            // Real elapsed time is measured, but while timeScale is above zero Unity's scaled
            // deltaTime replaces it. For example, frames 0.02 s apart at timeScale 0 still give
            // 0.02, even though deltaTime is 0 then.
            if (Time.timeScale > 0)
            {
                passedTime = Time.deltaTime;
            }

            // Published before any tick, so everything ticked in this frame sees the same elapsed
            // value.
            Constants.Elapsed = passedTime;
            accumulation = 0;

            Profiler.BeginSample("UpdateManager");

            Profiler.BeginSample("Add Buffered Objects");
            AddBufferedObjects();
            Profiler.EndSample();

            // Input ticks before every item, ignores layer pauses, and gets no LateTick call here.
            Input.Tick();

            Profiler.BeginSample("Tick");
            // An item on a paused layer is skipped, and an exception from one item is printed
            // while the loop moves on to the next.
            foreach (Entry e in items)
            {
                if (e.IsLayerPaused)
                    continue;

                try
                {
                    e.Item.Tick();
                }
                catch (Exception exception)
                {
                    Error.PrintExceptionMessageWithStackTrace(exception);
                }
            }
            Profiler.EndSample();

            // Collision and coroutines tick after all the items; layer pauses don't affect them,
            // and they have no exception catch here.
            Profiler.BeginSample("Collision");
            Collision.Tick();
            Profiler.EndSample();

            Profiler.BeginSample("Coroutines");
            Coroutines.Tick();
            Profiler.EndSample();

            Profiler.BeginSample("Late Tick");
            foreach (Entry e in items)
            {
                if (e.IsLayerPaused)
                    continue;

                try
                {
                    e.Item.LateTick();
                }
                catch (Exception exception)
                {
                    Error.PrintExceptionMessageWithStackTrace(exception);
                }
            }
            Profiler.EndSample();

            Profiler.BeginSample("Collision Late Tick");
            Collision.LateTick();
            Profiler.EndSample();

            Profiler.BeginSample("Coroutine Late Tick");
            Coroutines.LateTick();
            Profiler.EndSample();

            Profiler.BeginSample("Remove Old Objects");
            RemoveOldObjects();
            Profiler.EndSample();

            Profiler.EndSample();

            itemCount = items.Count;
        }

        /// <summary>
        /// Drains the remove buffers until both are empty. Each pass flips oldItemIndex first, so
        /// removals requested from Cleanup are queued in the other buffer and handled by a later
        /// pass of this same loop.
        /// </summary>
        private void RemoveOldObjects()
        {
            oldItemCount = 0;
            while (CurrentRemoveList.Count > 0)
            {
                oldItemCount += CurrentRemoveList.Count;
                List<Entry> list = CurrentRemoveList;
                oldItemIndex = (oldItemIndex == 0) ? 1 : 0;

                // Entries are cleaned up in reverse of the removal list's StartOrder. An entry
                // still waiting in an add buffer is taken out of it too, so it never starts.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    Entry entry = list[i];
                    try
                    {
                        entry.Item.Cleanup();
                    }
                    catch (Exception exception)
                    {
                        Error.PrintExceptionMessageWithStackTrace(exception);
                    }

                    // Entry does not override Equals, so these calls remove this exact object; a
                    // list that lacks the entry is left unchanged.
                    items.Remove(entry);
                    newItems[0].Remove(entry);
                    newItems[1].Remove(entry);
                }

                list.Clear();
            }
        }

        /// <summary>
        /// Repeats ApplyBuffer until the current add buffer is empty, so entries added from
        /// Initialize are merged and initialized within the same frame.
        /// </summary>
        private void AddBufferedObjects()
        {
            newItemCount = 0;
            while (CurrentAddList.Count > 0)
            {
                newItemCount += CurrentAddList.Count;
                ApplyBuffer();
            }
        }

        private void ApplyBuffer()
        {
            // Grows capacity once for the whole batch, so the inserts below don't each have to
            // reallocate.
            if (items.Capacity < items.Count + CurrentAddList.Count)
            {
                items.Capacity = items.Count + CurrentAddList.Count;
            }

            int i = 0;
            while (i < CurrentAddList.Count)
            {
                Entry update = CurrentAddList[i];

                // Each run of consecutive buffer entries with equal UpdateOrder uses one lookup
                // and goes in as a block. For example, buffer UpdateOrders [2, 2, 5] insert the
                // two 2s side by side, still in StartOrder, and then look up a place for the 5.
                int insertIndex = GetInsertIndex(update, items, UpdateOrderComparer.Default);

                while (i < CurrentAddList.Count && CurrentAddList[i].UpdateOrder == update.UpdateOrder)
                {
                    Entry entry = CurrentAddList[i];
                    items.Insert(insertIndex, entry);
                    i++;
                    insertIndex++;
                }
            }

            List<Entry> list = CurrentAddList;
            // Flipping before Initialize sends entries added from Initialize to the other buffer
            // rather than into the list being iterated.
            newItemIndex = (newItemIndex == 0) ? 1 : 0;

            foreach (Entry entry in list)
            {
                try
                {
                    // Initialization starts only after the whole batch is in items, and runs in
                    // StartOrder. If one entry throws, its exception is printed and that entry
                    // still stays in items and ticks.
                    entry.Initialize();
                }
                catch (Exception exception)
                {
                    Error.PrintExceptionMessageWithStackTrace(exception);
                }
            }

            list.Clear();
        }
    }
}
