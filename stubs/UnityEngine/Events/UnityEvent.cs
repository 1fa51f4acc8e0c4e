// Stand-in for Unity's UnityEvent: Invoke calls every listener added with AddListener.
namespace UnityEngine.Events
{
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { foreach (var d in Snapshot()) ((UnityAction)d)(); }
    }
}
