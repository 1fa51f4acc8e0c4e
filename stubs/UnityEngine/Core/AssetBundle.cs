// Stand-in for Unity's AssetBundle: a placeholder bundle whose every asset is a blank placeholder of the asked type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly Dictionary<(string, Type), Object> assets = new Dictionary<(string, Type), Object>();

        internal static AssetBundle Named(string path) => new AssetBundle { name = Path.GetFileNameWithoutExtension(path.Split('?')[0]) };
        public static AssetBundle LoadFromFile(string path)
        {
            if (File.Exists(path)) return Named(path);
            Debug.LogError("Unable to open archive file: " + path);
            return null;
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => new AssetBundleCreateRequest { assetBundle = LoadFromFile(path), isDone = true };

        public Object LoadAsset(string name) => LoadAsset(name, null);
        public Object LoadAsset(string name, Type type) => Placeholder.Asset(assets, name, type == typeof(Object) ? null : type);
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object => new[] { LoadAsset<T>(name) }.Where(a => a != null).ToArray();
        public Object Load(string name) => LoadAsset(name);
        public Object Load(string name, Type type) => LoadAsset(name, type);
        public AssetBundleRequest LoadAsync(string name, Type type) => new AssetBundleRequest { asset = LoadAsset(name, type), isDone = true };
        public Object[] LoadAll() => new Object[0];
        public void Unload(bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects) foreach (var a in assets.Values) Player.Kill(a); assets.Clear(); }
    }
}
