// Stand-in for the engine's Coroutine (not the real engine): a running routine of a script, stepped once a frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal static List<Coroutine> all = new List<Coroutine>();

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingFor;
        double resumeTime;
        int stepFrame;
        bool done;

        Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            all.Add(c);
            c.Step();
            return c;
        }

        internal void Stop()
        {
            done = true;
            all.Remove(this);
        }

        internal static void StopWhere(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in all.FindAll(match))
            {
                c.Stop();
            }
        }

        // Once a frame, after Update: every routine whose wait is over goes on to its next yield.
        internal static void StepAll()
        {
            foreach (Coroutine c in all.ToArray())
            {
                if (!c.done && c.Ready())
                {
                    c.Step();
                }
            }
        }

        // Never the frame it yielded in. A plain value (null too) waits one frame.
        bool Ready()
        {
            if (stepFrame == Engine.frame)
            {
                return false;
            }
            switch (waitingFor)
            {
                case WaitForSeconds _: return Time.now >= resumeTime - Engine.Epsilon;
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                case WWW www: return www.isDone;
                default: return true;
            }
        }

        // A yielded IEnumerator runs nested to its end, then its parent goes on at once. An exception
        // ends the routine and is logged.
        void Step()
        {
            stepFrame = Engine.frame;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (done)
                {
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        Stop();
                    }
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingFor = top.Current;
                if (waitingFor is WaitForSeconds wait)
                {
                    resumeTime = Time.now + Engine.Seconds(wait.seconds);
                }
                return;
            }
        }
    }
}
