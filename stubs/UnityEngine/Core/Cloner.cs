// Part of the engine stand-in: Instantiate's deep copy of an object tree, with references inside the tree pointing to the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static bool Engine(Type t) => t.Assembly == typeof(Object).Assembly;
        static bool Mine(Type t) => t.Assembly != typeof(object).Assembly && !t.Assembly.FullName.StartsWith("System");

        // what Unity's serializer keeps: public or [SerializeField] fields of serializable types
        internal static bool Serialized(FieldInfo f) =>
            (f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly && !f.IsLiteral && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Ser(f.FieldType);
        static bool Ser(Type t) =>
            t.IsArray ? t.GetArrayRank() == 1 && Ser(t.GetElementType())
            : t.IsGenericType ? t.GetGenericTypeDefinition() == typeof(List<>) && Ser(t.GetGenericArguments()[0])
            : t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
              || Mine(t) && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t);
        // engine (stand-in) types keep all their state; scripts keep their serialized fields
        static bool Copied(FieldInfo f) => Engine(f.DeclaringType) ? (f.Attributes & FieldAttributes.NotSerialized) == 0 : Serialized(f);

        internal static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null)
            {
                var a = original.CopyAsset();
                a.name = original.name + "(Clone)";
                return a;
            }
            var map = new Dictionary<Object, Object>();
            var copy = Tree(src, map);
            foreach (var p in map)
                if (p.Key is Component c) CopyFields(c, p.Value, map);
            copy.name = src.name + "(Clone)";
            foreach (var p in map)
                if (p.Value is MonoBehaviour m) Player.behaviours.Add(m);
            if (parent is null) { Player.roots.Add(copy.transform); Player.Refresh(copy); }
            else copy.transform.SetParent(parent, worldStays);
            return map[original];
        }

        static GameObject Tree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, false, src.lenient) { tag = src.tag, layer = src.layer, activeState = src.activeState };
            if (src.transform.GetType() != g.transform.GetType()) g.transform.Replace((Transform)Activator.CreateInstance(src.transform.GetType(), true));
            map[src] = g;
            map[src.transform] = g.transform;
            for (int i = 1; i < src.comps.Count; i++)
            {
                var c = (Component)Activator.CreateInstance(src.comps[i].GetType(), true);
                c.go = g;
                if (c is Behaviour b) b.enabledState = ((Behaviour)src.comps[i]).enabledState;
                g.comps.Add(c);
                map[src.comps[i]] = c;
            }
            foreach (var child in src.transform.children)
            {
                var cg = Tree(child.go, map);
                cg.transform.parentT = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (Copied(f)) f.SetValue(to, Copy(f.GetValue(from), map, depth));
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a when a.Rank == 1:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map, depth), i);
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(Copy(x, map, depth));
                    return nl;
            }
            var t = v.GetType();
            // A struct is returned as it is, so an Object field inside a serializable struct still
            // points into the original tree, unlike Unity's Instantiate, which points such a
            // reference at the copy.
            if (t.IsValueType || depth > 7 || !(Mine(t) && (t.Attributes & TypeAttributes.Serializable) != 0) || typeof(Delegate).IsAssignableFrom(t)) return v;
            var n = t.GetConstructor(Fields, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, n, map, depth + 1);
            return n;
        }
    }
}
