// Stand-in for Unity's UnityEventBase: keeps the listeners added by code, in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> listeners = new List<Delegate>();

        protected void Add(Delegate d) { if (d != null) listeners.Add(d); }
        protected void Remove(Delegate d) { listeners.Remove(d); }
        public void RemoveAllListeners() { listeners.Clear(); }

        // A copy, so a listener may add or remove listeners while the event runs.
        protected List<Delegate> Snapshot() { return new List<Delegate>(listeners); }
    }
}
