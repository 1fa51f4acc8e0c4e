// Game-server stand-in: shapes store rows into the client's own response and table classes (BrireFen.WebApi, found by name at run time), giving every member a value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson;

namespace GameServer
{
    public static class Wire
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        // The client matches keys to members with underscores and case ignored (AREA_ID -> AREAID); so does the stand-in.
        public static string Plain(string name) => name.Replace("_", "").ToUpperInvariant();

        public static Type FindType(string name)
        {
            lock (types)
            {
                if (!types.TryGetValue(name, out var t))
                    types[name] = t = Type.GetType("BrireFen.WebApi." + name + ", Game");
                return t;
            }
        }

        public static JsonData Get(JsonData obj, string key)
        {
            if (obj == null || !obj.IsObject) return null;
            string plain = Plain(key);
            foreach (string k in obj.Keys) if (Plain(k) == plain) return obj[k];
            return null;
        }

        public static int Int(JsonData obj, string key)
        {
            var v = Get(obj, key);
            if (v == null) return 0;
            if (v.IsInt) return (int)v;
            if (v.IsLong) return (int)(long)v;
            if (v.IsDouble) return (int)(double)v;
            if (v.IsBoolean) return (bool)v ? 1 : 0;
            return v.IsString && int.TryParse((string)v, out int i) ? i : 0;
        }

        public static string Str(JsonData obj, string key)
        {
            var v = Get(obj, key);
            return v == null ? null : v.IsString ? (string)v : Json(v);
        }

        // Sets the key the row already has for this member, or the wire name given.
        public static void Set(JsonData obj, string key, JsonData value)
        {
            string plain = Plain(key);
            foreach (string k in obj.Keys.ToList()) if (Plain(k) == plain) { obj[k] = value; return; }
            obj[key] = value;
        }

        public static JsonData NewArray()
        {
            var a = new JsonData();
            a.SetJsonType(JsonType.Array);
            return a;
        }

        public static IEnumerable<JsonData> Items(JsonData array)
        {
            if (array == null) yield break;
            if (!array.IsArray) { yield return array; yield break; }
            for (int i = 0; i < array.Count; i++) yield return array[i];
        }

        public static JsonData Find(JsonData rows, string key, int value) =>
            Items(rows).FirstOrDefault(r => Int(r, key) == value);

        public static JsonData Copy(JsonData d) => d == null ? null : JsonMapper.ToObject(Json(d));

        // JsonData.ToJson() keeps the text it made once, though a row inside has changed since; a writer makes it anew.
        public static string Json(JsonData d)
        {
            var w = new JsonWriter();
            d.ToJson(w);
            return w.ToString();
        }

        // The column name of a table member ([FieldData("AREA_ID", ...)]), else the member's own name.
        static string WireName(PropertyInfo p)
        {
            foreach (var a in p.CustomAttributes)
                if (a.AttributeType.Name.StartsWith("FieldData") && a.ConstructorArguments.Count > 0 && a.ConstructorArguments[0].Value is string s)
                    return s;
            return p.Name;
        }

        static IEnumerable<PropertyInfo> Members(Type t) =>
            t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0);

        static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetElementType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
            return null;
        }

        static bool IsRow(Type t) => t.IsClass && t != typeof(string);

        // A value of type t made from v: lists become arrays, rows get every member (missing ones take a plain default),
        // a missing row stays null.
        public static JsonData Shape(JsonData v, Type t, int depth = 0)
        {
            if (t == typeof(JsonData) || t == typeof(object)) return v;
            var elem = ElementType(t);
            if (elem != null)
            {
                var a = NewArray();
                foreach (var item in Items(v)) a.Add(Shape(item, elem, depth + 1));
                return a;
            }
            if (IsRow(t))
            {
                if (v != null && v.IsArray) v = v.Count > 0 ? v[0] : null;
                if (v == null || !v.IsObject || depth > 4) return null;
                var o = new JsonData();
                o.SetJsonType(JsonType.Object);
                foreach (var p in Members(t))
                {
                    string key = WireName(p);
                    var given = Get(v, p.Name);
                    if (ElementType(p.PropertyType) != null) o[key] = Shape(given, p.PropertyType, depth + 1);
                    else if (IsRow(p.PropertyType)) o[key] = given == null ? null : Shape(given, p.PropertyType, depth + 1);
                    else o[key] = given ?? Default(p.PropertyType, key);
                }
                return o;
            }
            return v ?? Default(t, null);
        }

        // Plain defaults: 0, false, "" (a *DATE text is the current time, so the client can parse it).
        static JsonData Default(Type t, string key)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(string))
                return key != null && key.EndsWith("DATE", StringComparison.OrdinalIgnoreCase) ? DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") : "";
            if (t == typeof(bool)) return false;
            if (t == typeof(double) || t == typeof(float) || t == typeof(decimal)) return 0.0;
            if (t == typeof(long)) return 0L;
            if (t == typeof(DateTime)) return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            if (t.IsPrimitive || t.IsEnum) return 0;
            return null;
        }

        // A row of the named table with every member present under its column name (as the store keeps it).
        public static JsonData Row(string table, JsonData v)
        {
            var t = FindType(table);
            return t == null ? Copy(v) : Shape(v, t);
        }
    }
}
