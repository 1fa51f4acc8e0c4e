// Stand-in for Unity's Coroutine: a stack of nested IEnumerators run by the Player, and what it waits for.
using System;
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal float until;
        internal bool done;

        // phase: 0 fixed update, 1 after Update, 2 end of frame
        internal bool Ready(int phase)
        {
            if (wait is WaitForEndOfFrame) return phase == 2;
            if (wait is WaitForFixedUpdate) return phase == 0 && Time.frameCount > frame;
            if (phase != 1 || Time.frameCount <= frame) return false;
            switch (wait)
            {
                case WaitForSeconds _: return Time.time >= until;
                case Coroutine c: return c.done;
                case AsyncOperation a: return a.isDone;
                case CustomYieldInstruction y: return !y.keepWaiting;
                default: return true;
            }
        }

        internal void Resume()
        {
            while (!done)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { Debug.LogException(x); done = true; break; }
                if (!more)
                {
                    stack.Pop();
                    done = stack.Count == 0;
                    continue;
                }
                var y = e.Current;
                frame = Time.frameCount;
                if (y is IEnumerator n && !(y is CustomYieldInstruction)) { stack.Push(n); continue; }
                wait = y;
                if (y is WaitForSeconds w) until = Time.time + w.seconds;
                break;
            }
        }
    }
}
