// Stand-in for Unity's Resources: every path gives a blank placeholder of the asked type (see Placeholder), the same one each time.
using System;
using System.Collections.Generic;
namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
        internal static void Reset() => loaded.Clear();

        public static Object Load(string path) => Load(path, null);
        public static Object Load(string path, Type systemTypeInstance) => Placeholder.Asset(loaded, path, systemTypeInstance);
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest { asset = Load(path), isDone = true };
        // a folder's contents are unknown: nothing
        public static Object[] LoadAll(string path) => new Object[0];
        public static T[] LoadAll<T>(string path) where T : Object => new T[0];
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }
}
