// Stand-in for Unity's PlayerPrefs: typed key/values kept in a JSON file under Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // key -> [type letter i/f/s, value]
        static Dictionary<string, string[]> prefs;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, string[]> P
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)) : new Dictionary<string, string[]>();
                return prefs;
            }
        }
        internal static void Reset() => prefs = null;
        static string Get(string key, string type) => P.TryGetValue(key, out var v) && v[0] == type ? v[1] : null;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static void SetInt(string key, int value) => P[key] = new[] { "i", value.ToString(Inv) };
        public static void SetFloat(string key, float value) => P[key] = new[] { "f", value.ToString("R", Inv) };
        public static void SetString(string key, string value) => P[key] = new[] { "s", value ?? "" };
        public static int GetInt(string key, int defaultValue = 0) { var v = Get(key, "i"); return v == null ? defaultValue : int.Parse(v, Inv); }
        public static float GetFloat(string key, float defaultValue = 0) { var v = Get(key, "f"); return v == null ? defaultValue : float.Parse(v, Inv); }
        public static string GetString(string key, string defaultValue = "") => Get(key, "s") ?? defaultValue;
        public static bool HasKey(string key) => P.ContainsKey(key);
        public static void DeleteKey(string key) => P.Remove(key);
        public static void DeleteAll() => P.Clear();
        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(P));
    }
}
