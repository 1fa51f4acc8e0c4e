// Part of the engine stand-in: finds and calls a script's message methods (Awake, Update, SendMessage...) by reflection, whatever their access.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
namespace UnityEngine
{
    internal static class Scripts
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static MethodInfo Method(Type type, string name, int argc)
        {
            if (cache.TryGetValue((type, name, argc), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var x in t.GetMethods(All))
                    if (x.Name == name && !x.ContainsGenericParameters && x.GetParameters().Length == argc) { m = x; break; }
            return cache[(type, name, argc)] = m;
        }

        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        // calls a no-argument message (or one-argument with arg); an IEnumerator result from Start runs as a coroutine
        internal static object Call(object target, string name, params object[] args)
        {
            var m = Method(target.GetType(), name, args.Length);
            return m == null ? null : Invoke(m, target, args);
        }

        // SendMessage: prefers the method that takes the value when one is given; a returned IEnumerator runs as a coroutine
        internal static bool Message(MonoBehaviour target, string name, object arg)
        {
            var t = target.GetType();
            var m = arg != null ? Method(t, name, 1) ?? Method(t, name, 0) : Method(t, name, 0) ?? Method(t, name, 1);
            if (m == null) return false;
            var r = Invoke(m, target, m.GetParameters().Length == 1 ? new[] { arg } : new object[0]);
            if (r is IEnumerator e) target.StartCoroutine(e);
            return true;
        }
    }
}
