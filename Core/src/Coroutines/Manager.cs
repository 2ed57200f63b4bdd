using System.Collections;
using System.Collections.Generic;
using Core;

namespace Coroutines
{
    /// <summary>
    /// Runs coroutines one step each Tick. "yield return null" waits for the next Tick, and a
    /// yielded IEnumerator runs to its end before its caller goes on.
    /// </summary>
    public class Manager : IUpdatable
    {
        private readonly List<Stack<IEnumerator>> running = new List<Stack<IEnumerator>>();

        public Manager(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public int UpdateOrder { get { return 0; } }
        public int StartOrder { get { return 0; } }

        /// <summary>
        /// Runs the coroutine to its first yield at once, as Unity does.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Stack<IEnumerator> stack = new Stack<IEnumerator>();
            stack.Push(routine);
            if (Step(stack))
                running.Add(stack);
        }

        public void Tick()
        {
            // Coroutines started during this Tick have already run their first step.
            foreach (Stack<IEnumerator> stack in running.ToArray())
            {
                if (!Step(stack))
                    running.Remove(stack);
            }
        }

        /// <summary>
        /// Advances to the next plain yield. Returns false once the coroutine has ended.
        /// </summary>
        private static bool Step(Stack<IEnumerator> stack)
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }

                IEnumerator nested = top.Current as IEnumerator;
                if (nested == null)
                    return true;
                stack.Push(nested);
            }

            return false;
        }

        public void Initialize() { }
        public void Cleanup() { }
        public void LateTick() { }
    }
}
