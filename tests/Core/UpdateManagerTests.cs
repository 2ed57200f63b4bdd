using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace CoreTests
{
    /// <summary>
    /// Logs each call as "name.Method" into a shared list.
    /// </summary>
    class Probe : IUpdatable
    {
        private readonly string name;
        private readonly List<string> log;

        public Probe(string name, List<string> log, int updateOrder = 0, int startOrder = 0)
        {
            this.name = name;
            this.log = log;
            UpdateOrder = updateOrder;
            StartOrder = startOrder;
        }

        public int UpdateOrder { get; private set; }
        public int StartOrder { get; private set; }
        public void Initialize() { log.Add(name + ".Initialize"); }
        public void Cleanup() { log.Add(name + ".Cleanup"); }
        public void Tick() { log.Add(name + ".Tick"); }
        public void LateTick() { log.Add(name + ".LateTick"); }
    }

    public class UpdateManagerTests : IDisposable
    {
        private readonly List<string> log = new List<string>();
        private GameObject host;

        private void StartManager()
        {
            host = new GameObject("UpdateManager");
            host.AddComponent<UpdateManager>();
            UpdateManager.Input = new Probe("input", log);
            UpdateManager.Collision = new Probe("collision", log);
            UpdateManager.Coroutines = new Coroutines.Manager("coroutines");
        }

        public void Dispose()
        {
            Object.Destroy(host);
        }

        private string[] Calls(string name)
        {
            return log.Where(s => s.StartsWith(name + ".")).ToArray();
        }

        [Fact]
        public void FrameInitializesInStartOrderThenTicksAndLateTicksInUpdateOrder()
        {
            StartManager();
            UpdateManager.Add(new Probe("b", log, updateOrder: 1, startOrder: 2));
            UpdateManager.Add(new Probe("c", log, updateOrder: 1, startOrder: 0));
            UpdateManager.Add(new Probe("a", log, updateOrder: 2, startOrder: 1));

            Engine.RunFrame();
            Engine.RunFrame();

            string[] frame = { "input.Tick", "c.Tick", "b.Tick", "a.Tick", "collision.Tick", "c.LateTick", "b.LateTick", "a.LateTick", "collision.LateTick" };
            Assert.Equal(new[] { "c.Initialize", "a.Initialize", "b.Initialize" }.Concat(frame).Concat(frame), log);
        }

        [Fact]
        public void PausedLayerIsSkipped()
        {
            StartManager();
            UpdateManager.Add(new Probe("world", log));
            UpdateManager.Add(new Probe("map", log), UpdateLayer.Map);
            UpdateManager.SetPause(UpdateLayer.Map, true);

            Engine.RunFrame();

            Assert.Equal(new[] { "map.Initialize" }, Calls("map"));
            Assert.Equal(new[] { "world.Initialize", "world.Tick", "world.LateTick" }, Calls("world"));

            // The layer's timer stands still while paused and runs again once unpaused.
            long pausedTime = UpdateManager.GetLayerTime(UpdateLayer.Map);
            Thread.Sleep(5);
            Assert.Equal(pausedTime, UpdateManager.GetLayerTime(UpdateLayer.Map));
            UpdateManager.SetPause(UpdateLayer.Map, false);
            Thread.Sleep(5);
            Assert.True(UpdateManager.GetLayerTime(UpdateLayer.Map) > pausedTime);
        }

        [Fact]
        public void ElapsedIsTheFramesTime()
        {
            StartManager();
            Engine.RunFrame(1f / 120f);

            Assert.Equal(1f / 120f, Constants.Elapsed);
        }

        [Fact]
        public void RemovedItemGetsCleanupAndNoMoreTicks()
        {
            StartManager();
            Probe item = new Probe("item", log);
            UpdateManager.Add(item);
            Engine.RunFrame();

            UpdateManager.Remove(item);
            Engine.RunFrame();
            Engine.RunFrame();

            Assert.Equal(new[] { "item.Initialize", "item.Tick", "item.LateTick", "item.Tick", "item.LateTick", "item.Cleanup" }, Calls("item"));
        }

        [Fact]
        public void ItemAddedAndRemovedInOneFrameNeverStarts()
        {
            StartManager();
            Probe item = new Probe("item", log);
            ((Coroutines.Manager)UpdateManager.Coroutines).StartCoroutine(AddAndRemove(item));

            Engine.RunFrame();
            Engine.RunFrame();

            Assert.Equal(new[] { "item.Cleanup" }, Calls("item"));
        }

        private static IEnumerator AddAndRemove(IUpdatable item)
        {
            yield return null;
            UpdateManager.Add(item);
            UpdateManager.Remove(item);
        }

        [Fact]
        public void ItemAddedBeforeAnyManagerIsTakenInByAwake()
        {
            Assert.False(UpdateManager.IsValid);
            UpdateManager.Add(new Probe("early", log));

            StartManager();
            Engine.RunFrame();

            Assert.Equal(new[] { "early.Initialize", "early.Tick", "early.LateTick" }, Calls("early"));
        }

        [Fact]
        public void DuplicateAddAndRemoveOfAbsentItemThrow()
        {
            StartManager();
            Probe item = new Probe("item", log);
            UpdateManager.Add(item);
            Assert.Throws<ArgumentException>(() => UpdateManager.Add(item));
            Assert.Throws<ArgumentException>(() => UpdateManager.Remove(item, UpdateLayer.Map));

            Engine.RunFrame();
            Assert.Throws<ArgumentException>(() => UpdateManager.Add(item));
            UpdateManager.Add(item, UpdateLayer.Map);

            UpdateManager.Remove(item);
            Assert.Throws<ArgumentException>(() => UpdateManager.Remove(item));
            Assert.Throws<ArgumentException>(() => UpdateManager.Remove(new Probe("other", log)));
        }
    }
}
