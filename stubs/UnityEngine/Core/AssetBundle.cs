// Stand-in for Unity's AssetBundle: a placeholder bundle whose every asset is a blank placeholder of the asked type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly Dictionary<(string, Type), Object> assets = new Dictionary<(string, Type), Object>();
        readonly Dictionary<string, Type> holds = new Dictionary<string, Type>();
        Type holdsOthers;

        // With no type asked, the bundle's file says what an asset is: entries "Type name name ..." (';' or line apart) give the
        // named assets' type, a lone "Type" the others' (e.g. "GameObject; AudioClip Stage_1"); else it is guessed as Resources does.
        internal static AssetBundle Named(string path, byte[] data)
        {
            var bundle = new AssetBundle { name = Path.GetFileNameWithoutExtension(path.Split('?')[0]) };
            foreach (var entry in Encoding.UTF8.GetString(data ?? new byte[0]).Split(';', '\n'))
            {
                var words = entry.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                var type = words.Length > 0 && words[0].All(char.IsLetterOrDigit) ? typeof(Object).Assembly.GetType("UnityEngine." + words[0]) : null;
                if (type == null || !typeof(Object).IsAssignableFrom(type)) continue;
                if (words.Length == 1) bundle.holdsOthers = type;
                foreach (var n in words.Skip(1)) bundle.holds[n] = type;
            }
            return bundle;
        }
        public static AssetBundle LoadFromFile(string path)
        {
            if (File.Exists(path)) return Named(path, File.ReadAllBytes(path));
            Debug.LogError("Unable to open archive file: " + path);
            return null;
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => new AssetBundleCreateRequest { assetBundle = LoadFromFile(path), isDone = true };

        public Object LoadAsset(string name) => LoadAsset(name, null);
        public Object LoadAsset(string name, Type type) => Placeholder.Asset(assets, name, type != null && type != typeof(Object) ? type : holds.TryGetValue(name, out var t) ? t : holdsOthers);
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public T[] LoadAssetWithSubAssets<T>(string name) where T : Object => new[] { LoadAsset<T>(name) }.Where(a => a != null).ToArray();
        public Object Load(string name) => LoadAsset(name);
        public Object Load(string name, Type type) => LoadAsset(name, type);
        public AssetBundleRequest LoadAsync(string name, Type type) => new AssetBundleRequest { asset = LoadAsset(name, type), isDone = true };
        // the assets its file names
        public Object[] LoadAll() => holds.Keys.Select(n => LoadAsset(n)).Where(a => a != null).ToArray();
        public void Unload(bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects) foreach (var a in assets.Values) Player.Kill(a); assets.Clear(); }
    }
}
