// Stand-in for Unity's MonoBehaviour: life cycle messages (called by the Player through reflection), coroutines, Invoke.
using System.Collections;
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool didAwake, didStart, isLive;

        // Brings Awake/OnEnable/OnDisable up to date with the object's state, as Unity does.
        internal void Sync()
        {
            if (destroyed || go is null || go.asset) return;
            if (!didAwake && go.activeInHierarchy) { didAwake = true; Scripts.Call(this, "Awake"); }
            bool act = !destroyed && go.activeInHierarchy;
            if (act && enabled && !isLive)
            {
                isLive = true;
                Scripts.Call(this, "OnEnable");
                if (!didStart) Player.starts.Add(this);
            }
            else if ((!act || !enabled) && isLive)
            {
                isLive = false;
                Scripts.Call(this, "OnDisable");
            }
            if (!act) Player.StopCoroutines(this, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var r = (value == null ? Scripts.Call(this, methodName) : Scripts.Call(this, methodName, value)) as IEnumerator;
            return Player.StartCoroutine(this, r, methodName);
        }
        public void StopCoroutine(Coroutine routine) => Player.StopCoroutines(this, c => c == routine);
        public void StopCoroutine(IEnumerator routine) => Player.StopCoroutines(this, c => c.root == routine);
        public void StopCoroutine(string methodName) => Player.StopCoroutines(this, c => c.method == methodName);
        public void StopAllCoroutines() => Player.StopCoroutines(this, null);

        public void Invoke(string methodName, float time) => Player.invokes.Add(new Player.Invocation { owner = this, method = methodName, at = Time.time + time });
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Player.invokes.Add(new Player.Invocation { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
        public void CancelInvoke() => Player.invokes.RemoveAll(i => i.owner == this);
        public void CancelInvoke(string methodName) => Player.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
    }
}
