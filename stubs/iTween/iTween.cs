// Stand-in for the iTween tweening library: a tween waits out its delay and time in game time, then applies its end value and sends its oncomplete message.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInCubic, easeOutCubic, easeInOutCubic, easeInOutQuad, easeOutQuart, easeOutQuint, easeOutSine, easeInExpo, easeOutExpo, easeOutBounce, easeOutBack, easeInOutBack, easeOutElastic }

    public enum LoopType { none, loop }

    private string type;
    private Hashtable args;
    private float delay, time, elapsed;
    private bool started, paused;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        // An odd trailing argument is dropped here, while iTween logs an error and returns null
        // for an odd count.
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Warms nothing up: tweens here need no preparation.
    public static void Init(GameObject target) { }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotateby"); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade"); }
    public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
    // A fade from a value ends at the current alpha, so only its messages remain.
    public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, "fadefrom"); }

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) { tween.enabled = false; Destroy(tween); }
    }

    public static void Pause(GameObject target, string type) { SetPaused(target, type, true); }
    public static void Resume(GameObject target, string type) { SetPaused(target, type, false); }

    private static void SetPaused(GameObject target, string type, bool paused)
    {
        foreach (var tween in target.GetComponents<iTween>())
            if (tween.type.StartsWith(type.ToLowerInvariant())) tween.paused = paused;
    }

    private static void Launch(GameObject target, Hashtable given, string type)
    {
        var args = new Hashtable();
        foreach (DictionaryEntry e in given) args[((string)e.Key).ToLowerInvariant()] = e.Value;
        var tween = target.AddComponent<iTween>();
        tween.type = type;
        tween.args = args;
        tween.delay = args.Contains("delay") ? Convert.ToSingle(args["delay"]) : 0f;
        tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
    }

    private void Update()
    {
        if (paused) return;
        elapsed += Time.deltaTime;
        if (!started && elapsed >= delay)
        {
            started = true;
            Send("onstart");
        }
        if (elapsed < delay + time) return;
        Apply();
        if (args["looptype"] is LoopType loop && loop != LoopType.none)
        {
            elapsed = delay;
            return;
        }
        enabled = false;
        Destroy(this);
        Send("oncomplete");
    }

    /// <summary>
    /// Jumps straight to the end value and never reads easetype, whereas iTween eases toward it
    /// over the tween's time.
    /// </summary>
    private void Apply()
    {
        Transform t = transform;
        bool local = args["islocal"] is bool b && b;
        switch (type)
        {
            case "move":
                Vector3 pos = local ? t.localPosition : t.position;
                if (args["position"] is Transform pt) pos = local ? pt.localPosition : pt.position;
                else if (args["position"] is Vector3 pv) pos = pv;
                if (args["path"] is Vector3[] path && path.Length > 0) pos = path[path.Length - 1];
                else if (args["path"] is Transform[] tpath && tpath.Length > 0) pos = tpath[tpath.Length - 1].position;
                pos = Axes(pos);
                if (local) t.localPosition = pos; else t.position = pos;
                break;
            case "scale":
                Vector3 scale = t.localScale;
                if (args["scale"] is Transform st) scale = st.localScale;
                else if (args["scale"] is Vector3 sv) scale = sv;
                t.localScale = Axes(scale);
                break;
            case "rotate":
                Vector3 euler = local ? t.localEulerAngles : t.eulerAngles;
                if (args["rotation"] is Transform rt) euler = local ? rt.localEulerAngles : rt.eulerAngles;
                else if (args["rotation"] is Vector3 rv) euler = rv;
                euler = Axes(euler);
                if (local) t.localEulerAngles = euler; else t.eulerAngles = euler;
                break;
            case "rotateby":
                Vector3 amount = args["amount"] is Vector3 av ? av : Vector3.zero;
                t.localEulerAngles += Axes(amount) * 360f;
                break;
            case "value":
                // Sends onupdate once, with the end value; iTween's ValueTo calls it every frame
                // with the value along the way.
                Send("onupdate", args["to"]);
                break;
            case "fade":
                object a = args.Contains("alpha") ? args["alpha"] : args["a"];
                float alpha = a != null ? Convert.ToSingle(a) : 0f;
                foreach (var r in GetComponentsInChildren<Renderer>())
                {
                    Color c = r.material.GetColor("_Color");
                    c.a = alpha;
                    r.material.SetColor("_Color", c);
                }
                break;
        }
    }

    private Vector3 Axes(Vector3 v)
    {
        if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
        if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
        if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
        return v;
    }

    // Sends the message named by args[key] to args[key + "target"] (default: the tweened object),
    // with args[key + "params"] or the given value as its argument.
    private void Send(string key, object value = null)
    {
        if (!(args[key] is string method)) return;
        var target = args[key + "target"] as GameObject ?? gameObject;
        object param = value ?? args[key + "params"];
        if (param != null) target.SendMessage(method, param);
        else target.SendMessage(method);
    }
}
