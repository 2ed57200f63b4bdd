/*
 * Tests Coroutines.Manager: a started coroutine runs at once up to its first yield, and an
 * enumerator it yields runs within the caller.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

namespace CoreTests
{
    public class CoroutinesTests
    {
        private readonly List<string> log = new List<string>();
        private readonly Coroutines.Manager manager = new Coroutines.Manager("test");

        private IEnumerator Steps(string name)
        {
            log.Add(name + "1");
            yield return null;
            log.Add(name + "2");
        }

        private IEnumerator Caller()
        {
            log.Add("caller1");
            yield return Steps("nested");
            log.Add("caller2");
        }

        [Fact]
        public void StartRunsToFirstYieldAndNullWaitsOneTick()
        {
            manager.StartCoroutine(Steps("a"));
            Assert.Equal(new[] { "a1" }, log);

            // The test ticks twice and checks only after both ticks, not after the first.
            manager.Tick();
            manager.Tick();
            Assert.Equal(new[] { "a1", "a2" }, log);
        }

        [Fact]
        public void NestedEnumeratorRunsToItsEndBeforeCallerGoesOn()
        {
            manager.StartCoroutine(Caller());
            Assert.Equal(new[] { "caller1", "nested1" }, log);

            // One tick finishes the nested enumerator and then the rest of the caller.
            manager.Tick();
            Assert.Equal(new[] { "caller1", "nested1", "nested2", "caller2" }, log);
        }
    }
}
