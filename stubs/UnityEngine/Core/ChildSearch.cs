// Part of the engine stand-in: a script's own search for a child by name (a method named SearchChild that walks
// childCount/GetChild) is a request for that child, so on a placeholder it is made, as Find makes it.
// The name is the string literal the caller passes, read from the caller's IL at the call.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
namespace UnityEngine
{
    internal static class ChildSearch
    {
        static readonly Dictionary<short, OpCode> ops = typeof(OpCodes).GetFields().Select(f => (OpCode)f.GetValue(null)).ToDictionary(o => o.Value);
        static readonly Dictionary<(MethodBase, int), string> names = new Dictionary<(MethodBase, int), string>();
        static (MethodBase, int) lastSite;
        static Transform lastRoot;
        static bool busy;

        // called when childCount of a placeholder is read
        internal static void Touch(Transform t)
        {
            if (busy) return;
            busy = true;
            try
            {
                var frames = new StackTrace(false).GetFrames();
                int helpers = 0, i = 0;
                for (; i < frames.Length - 1; i++)
                {
                    var m = frames[i].GetMethod();
                    if (m == null || m.DeclaringType?.Assembly == typeof(Object).Assembly) continue;
                    if (m.Name == "SearchChild") break;
                    if (++helpers > 1) return;
                }
                if (i >= frames.Length - 1) return;
                var f = frames[i + 1];
                var site = (f.GetMethod(), f.GetNativeOffset());
                // one search reads its root, then the root's children; a deeper level has more helper frames
                if (site.Equals(lastSite) && ReferenceEquals(t.parentT, lastRoot)) return;
                lastSite = site;
                lastRoot = t;
                if (!names.TryGetValue(site, out var name)) { names[site] = null; names[site] = name = NameAt(site.Item1, f.GetILOffset()); }
                if (name != null && !name.Contains("/") && !Has(t, name)) t.Find(name);
            }
            catch (Exception) { }
            finally { busy = false; }
        }

        static bool Has(Transform t, string name) => t.children.Any(c => c.name == name || Has(c, name));

        // A caller's IL offset is where its statement starts or its previous call ends (the JIT's boundaries; the game is
        // a Debug build), so the call is the first SearchChild call from there; its name is a literal if ldstr loads it.
        static string NameAt(MethodBase m, int offset)
        {
            string last = null;
            foreach (var (at, target, str) in Code(m))
            {
                if (at >= offset && target?.Name == "SearchChild") return last;
                last = str;
            }
            return null;
        }

        static HashSet<string> named;

        // Names the scripts give to objects they make (a literal passed to Object.name), and the names of their own script
        // classes (the object of a manager or controller they make): such an object (a dialog, say) is not part of a scene,
        // so GameObject.Find does not make it on a placeholder scene.
        internal static bool NamedByScripts(string name)
        {
            if (named == null)
            {
                named = new HashSet<string>();
                var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(r => r.Name == typeof(Object).Assembly.GetName().Name)))
                foreach (var type in asm.GetTypes())
                {
                    if (typeof(MonoBehaviour).IsAssignableFrom(type)) named.Add(type.Name);
                    foreach (var m in type.GetMethods(flags).Cast<MethodBase>().Concat(type.GetConstructors(flags)))
                    {
                        string last = null;
                        foreach (var (at, target, str) in Code(m))
                        {
                            if (last != null && target?.Name == "set_name" && typeof(Object).IsAssignableFrom(target.DeclaringType)) named.Add(last);
                            last = str;
                        }
                    }
                }
            }
            return named.Contains(name);
        }

        // the method's instructions: offset, the method it calls, the string it loads
        static IEnumerable<(int at, MethodBase target, string str)> Code(MethodBase m)
        {
            byte[] il = null;
            try { il = m?.GetMethodBody()?.GetILAsByteArray(); } catch (Exception) { }
            if (il == null) yield break;
            var mod = m.Module;
            var targs = m.DeclaringType?.IsGenericType == true ? m.DeclaringType.GetGenericArguments() : null;
            var margs = m.IsGenericMethod ? m.GetGenericArguments() : null;
            for (int p = 0; p < il.Length;)
            {
                int at = p;
                var op = ops[il[p] == 0xFE ? unchecked((short)(0xFE00 | il[p + 1])) : il[p]];
                p += op.Size;
                int arg = op.OperandType == OperandType.InlineNone || p + 4 > il.Length ? 0 : BitConverter.ToInt32(il, p);
                p += op.OperandType switch
                {
                    OperandType.InlineNone => 0,
                    OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
                    OperandType.InlineVar => 2,
                    OperandType.InlineI8 or OperandType.InlineR => 8,
                    OperandType.InlineSwitch => 4 + 4 * arg,
                    _ => 4
                };
                MethodBase target = null;
                if (op == OpCodes.Call || op == OpCodes.Callvirt) try { target = mod.ResolveMethod(arg, targs, margs); } catch (Exception) { }
                yield return (at, target, op == OpCodes.Ldstr ? mod.ResolveString(arg) : null);
            }
        }
    }
}
