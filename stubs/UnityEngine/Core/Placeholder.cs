// Part of the engine stand-in: blank placeholders for missing assets, prefabs and scenes, found by the asset's name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
namespace UnityEngine
{
    internal static class Placeholder
    {
        static Dictionary<string, Type> types;
        static int assemblies;
        static int depth;

        // a component class by its simple name, in any loaded assembly (global namespace first)
        internal static Type TypeNamed(string name)
        {
            var all = AppDomain.CurrentDomain.GetAssemblies();
            if (types == null || all.Length != assemblies)
            {
                assemblies = all.Length;
                types = new Dictionary<string, Type>();
                foreach (var a in all)
                {
                    if (a.IsDynamic || a.FullName.StartsWith("System") || a.FullName.StartsWith("Microsoft")) continue;
                    Type[] ts;
                    try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in ts)
                        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && !typeof(Transform).IsAssignableFrom(t)
                            && (!types.TryGetValue(t.Name, out var had) || had.Namespace != null && t.Namespace == null))
                            types[t.Name] = t;
                }
            }
            return types.TryGetValue(name, out var r) ? r : null;
        }

        // the asset ".../X" holds the component XController, XSceneController or X (where both stand, X is the other
        // version's class of the same screen, and the program's assets hold the controller)
        internal static Type ComponentFor(string assetName)
        {
            var n = Path.GetFileNameWithoutExtension(assetName);
            return TypeNamed(n + "Controller") ?? TypeNamed(n + "SceneController") ?? TypeNamed(n);
        }

        static GameObject Holder(string path, bool asset)
        {
            var g = new GameObject(Path.GetFileNameWithoutExtension(path), asset, true);
            if (!asset)
            {
                Player.roots.Add(g.transform);
                // a scene holds its camera
                var cam = g.transform.Find("Main Camera").gameObject;
                cam.tag = "MainCamera";
                cam.AddComponent<Camera>();
            }
            var t = ComponentFor(path);
            if (t != null) g.AddComponent(t);
            return g;
        }
        internal static GameObject Prefab(string path) => Holder(path, true);
        internal static GameObject Scene(string name) => Holder(name, false);

        // what an untyped load most likely is, from the asset's name and folders
        static Type Guess(string path)
        {
            if (ComponentFor(path) != null) return typeof(GameObject);
            var dir = (Path.GetDirectoryName(path) ?? "").ToLowerInvariant();
            string n = dir.Contains("sound") ? "AudioClip" : dir.Contains("font") ? "Font" : dir.Contains("texture") ? "Texture2D" : null;
            return (n == null ? null : typeof(Object).Assembly.GetType("UnityEngine." + n)) ?? typeof(GameObject);
        }

        // the asset at path as the asked type (or the likely one), made once per cache; a component type gives that component of the prefab
        internal static Object Asset(Dictionary<(string, Type), Object> cache, string path, Type type)
        {
            type = type ?? Guess(path);
            bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            var key = (path, prefab ? typeof(GameObject) : type);
            if (!cache.TryGetValue(key, out var o) || Object.Dead(o))
                cache[key] = o = prefab ? Prefab(path) : Blank(key.Item2, Path.GetFileNameWithoutExtension(path));
            return prefab && type != typeof(Object) && type != typeof(GameObject) ? ((GameObject)o).GetComponent(type) : o;
        }

        // a blank sprite, clip, texture...: made by its parameterless constructor
        internal static Object Blank(Type type, string name)
        {
            try
            {
                var o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                return o;
            }
            catch (MissingMethodException) { return null; }
        }

        // a script added to a placeholder gets its empty serialized fields filled as a prefab would have them
        internal static void Fill(Component c)
        {
            if (depth >= 4) return;
            depth++;
            try
            {
                for (var t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!Cloner.Serialized(f) || f.GetValue(c) != null) continue;
                        var ft = f.FieldType;
                        object v = null;
                        if (ft == typeof(GameObject)) v = c.transform.Find(f.Name).gameObject;
                        else if (typeof(Component).IsAssignableFrom(ft)) v = c.transform.Find(f.Name).GetComponent(ft);
                        else if (ft == typeof(string)) v = "";
                        else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                        else if (ft.IsGenericType || !ft.IsAbstract && ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                            v = Activator.CreateInstance(ft);
                        if (v != null) f.SetValue(c, v);
                    }
            }
            finally { depth--; }
        }
    }
}
