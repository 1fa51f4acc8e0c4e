// Part of the engine stand-in: the player loop that the runner and the tests drive (frames, Start/Update/coroutines/Invoke,
// end-of-frame destroys and scene loads), and the live objects it runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;
namespace UnityEngine
{
    public static class Player
    {
        public const float FrameTime = 1f / 30;
        public static string DataPath = Path.Combine(Directory.GetCurrentDirectory(), "player-data");
        public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
        public static bool QuitRequested;
        public static readonly List<string> OpenedUrls = new List<string>();

        internal class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(), starts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Animator> animators = new List<Animator>();   // live ones whose controller has clips
        internal static readonly List<Task> downloads = new List<Task>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly List<string> sceneNames = new List<string>();
        internal static Scene activeScene;
        internal static GameObject sceneRoot;   // the active scene's placeholder
        static (string name, bool additive, AsyncOperation op)? pendingLoad;
        static bool quitSent;

        // the root objects of the loaded scenes (those kept by DontDestroyOnLoad too), in order
        public static GameObject[] RootObjects() => roots.Select(t => t.go).ToArray();
        internal static IEnumerable<GameObject> AllObjects()
        {
            var stack = new Stack<Transform>(roots.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                yield return t.go;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !condition(); i++) Step();
            return condition();
        }

        public static void Step()
        {
            Time.Advance();
            RunStarts();
            // FixedUpdate goes out exactly once per step, whereas Unity sends it once for each
            // elapsed fixed timestep, which can be zero or several times in one frame.
            Each("FixedUpdate");
            RunCoroutines(0);
            Each("Update");
            RunInvokes();
            foreach (var a in animators.ToArray()) a.Tick(Time.deltaTime);
            RunCoroutines(1);
            Each("LateUpdate");
            RunCoroutines(2);
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            if (pendingLoad is var (name, additive, op))
            {
                pendingLoad = null;
                Load(name, additive);
                op.isDone = true;
            }
            if (QuitRequested && !quitSent) Quit();
            // Each step blocks for up to 60 seconds until every pending download task has
            // finished, so a download started in a step is usually done by that step's end, unlike
            // Unity, where web requests carry on across frames.
            Task.WaitAll(downloads.ToArray(), TimeSpan.FromSeconds(60));
            downloads.RemoveAll(t => t.IsCompleted);
        }

        static void RunStarts()
        {
            while (starts.Count > 0)
            {
                var batch = starts.ToArray();
                starts.Clear();
                foreach (var m in batch)
                    if (!m.didStart && m.isLive && !m.destroyed)
                    {
                        m.didStart = true;
                        if (Scripts.Call(m, "Start") is IEnumerator e) m.StartCoroutine(e);
                    }
            }
        }

        static void Each(string message)
        {
            foreach (var m in behaviours.ToArray())
                if (m.isLive && m.didStart && !m.destroyed) Scripts.Call(m, message);
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.time < i.at || !invokes.Contains(i)) continue;
                if (i.rate > 0) i.at += i.rate;
                else invokes.Remove(i);
                Scripts.Call(i.owner, i.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (owner.destroyed || owner.go is null || owner.go.asset || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.go?.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine, method = method };
            c.stack.Push(routine);
            coroutines.Add(c);
            c.Resume();
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (var c in coroutines)
                if (ReferenceEquals(c.owner, owner) && (match == null || match(c))) c.done = true;
        }

        static void RunCoroutines(int phase)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) c.done = true;
                else if (c.Ready(phase)) c.Resume();
            }
            coroutines.RemoveAll(c => c.done);
        }

        // Awake/OnEnable/OnDisable for a subtree whose activity may have changed
        internal static void Refresh(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) (c as MonoBehaviour)?.Sync();
            // an Animator plays its clips from when its object goes active, and stops when it goes inactive
            foreach (var a in g.comps.OfType<Animator>())
                if (!g.activeInHierarchy) animators.Remove(a);
                else if (!animators.Contains(a) && a.runtimeAnimatorController?.animationClips.Length > 0) { a.playTime = 0; animators.Add(a); }
            foreach (var t in g.transform.children.ToArray()) Refresh(t.go);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!Object.Dead(obj)) doomed.Add((obj, Time.time + t));
        }

        internal static void Kill(Object obj)
        {
            if (Object.Dead(obj)) return;
            if (obj is GameObject g)
            {
                foreach (var t in g.transform.children.ToArray()) Kill(t.go);
                foreach (var c in g.comps.ToArray()) Finish(c);
                g.transform.Siblings?.Remove(g.transform);
                g.destroyed = true;
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                Finish(c);
                c.go?.comps.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Finish(Component c)
        {
            if (c is MonoBehaviour m)
            {
                if (m.isLive) { m.isLive = false; Scripts.Call(m, "OnDisable"); }
                StopCoroutines(m, null);
                invokes.RemoveAll(i => i.owner == m);
                if (m.didAwake) Scripts.Call(m, "OnDestroy");
                behaviours.Remove(m);
            }
            if (c is Animator a) animators.Remove(a);
            c.destroyed = true;
        }

        internal static AsyncOperation RequestLoad(string name, bool additive)
        {
            var op = new AsyncOperation();
            pendingLoad = (name, additive, op);
            return op;
        }

        static void Load(string name, bool additive)
        {
            if (!additive)
            {
                foreach (var r in roots.ToArray()) if (!r.go.keep) Kill(r.go);
                if (!sceneNames.Contains(name)) sceneNames.Add(name);
                activeScene = new Scene(name, sceneNames.IndexOf(name));
            }
            var g = Placeholder.Scene(name);
            if (!additive) sceneRoot = g;
            SceneManager.Loaded(additive ? new Scene(name, sceneNames.IndexOf(name)) : activeScene, additive);
        }

        // loads a scene at once (the runner's and tests' start)
        public static void LoadScene(string name) => Load(name, false);

        public static void Pause(bool paused)
        {
            foreach (var m in behaviours.ToArray()) if (m.didAwake) Scripts.Call(m, "OnApplicationPause", paused);
        }

        public static void Quit()
        {
            quitSent = QuitRequested = true;
            foreach (var m in behaviours.ToArray()) if (m.didAwake) Scripts.Call(m, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        // forgets every object, time, prefs cache, scene and request: a clean start for the next test
        public static void Reset()
        {
            SceneManager.Forget();
            foreach (var r in roots.ToArray()) Kill(r.go);
            roots.Clear(); behaviours.Clear(); starts.Clear(); coroutines.Clear(); invokes.Clear(); animators.Clear(); doomed.Clear(); downloads.Clear();
            sceneNames.Clear();
            activeScene = default;
            sceneRoot = null;
            pendingLoad = null;
            QuitRequested = quitSent = false;
            OpenedUrls.Clear();
            Time.Reset();
            PlayerPrefs.Reset();
            Resources.Reset();
            Application.ClearEvents();
        }
    }
}
