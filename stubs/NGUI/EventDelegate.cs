// Stand-in for NGUI's EventDelegate: a callback kept in a list and run on demand, or, as a prefab wires it, a
// script's method named on a target (a copy of the prefab calls its own copy of the target).
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;
    MonoBehaviour mTarget;
    string mMethodName;

    public EventDelegate() { }

    public EventDelegate(Callback call) { mCallback = call; }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    public bool isValid { get { return mCallback != null || mTarget != null && !string.IsNullOrEmpty(mMethodName); } }

    public bool Execute()
    {
        if (mCallback != null) mCallback();
        else if (mTarget != null && !string.IsNullOrEmpty(mMethodName))
            ((Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, mMethodName))();
        else return false;
        return true;
    }

    // Runs every delegate of the list; a callback may change the list, so a copy is walked.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
            if (del != null) del.Execute();
    }

    // Adds the callback unless the list already holds it.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate del in list)
            if (del != null && del.mCallback == callback) return del;
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }

    // Replaces what the list holds by the callback alone (or by nothing, for null).
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        if (callback == null) return null;
        EventDelegate set = new EventDelegate(callback);
        list.Add(set);
        return set;
    }
}
