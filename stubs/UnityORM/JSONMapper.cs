// Stand-in for UnityORM's JSONMapper: maps JSON text onto typed objects, matching keys to members by name with underscores and case ignored (AREA_ID -> AREAID).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LitJson;

namespace UnityORM
{
    public class JSONMapper
    {
        public static readonly JSONMapper DefaultJsonMapper = new JSONMapper();

        // A JSON array gives one object per element; a single JSON object gives a one-element array.
        public T[] Read<T>(string json)
        {
            JsonData data = JsonMapper.ToObject(json);
            if (!data.IsArray) return new[] { (T)Map(data, typeof(T)) };
            var result = new T[data.Count];
            for (int i = 0; i < data.Count; i++) result[i] = (T)Map(data[i], typeof(T));
            return result;
        }

        private static object Map(JsonData data, Type type)
        {
            if (data == null) return null;
            if (type == typeof(JsonData) || type == typeof(object)) return data;
            if (type.IsArray)
            {
                var array = Array.CreateInstance(type.GetElementType(), data.Count);
                for (int i = 0; i < data.Count; i++) array.SetValue(Map(data[i], type.GetElementType()), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                for (int i = 0; i < data.Count; i++) list.Add(Map(data[i], type.GetGenericArguments()[0]));
                return list;
            }
            if (data.IsObject)
            {
                object obj = Activator.CreateInstance(type, true);
                foreach (string key in data.Keys) SetMember(obj, key, data[key]);
                return obj;
            }
            object raw = data.IsString ? (string)data : data.IsInt ? (int)data : data.IsLong ? (long)data
                : data.IsDouble ? (double)data : (object)(bool)data;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum) return raw is string s ? Enum.Parse(type, s) : Enum.ToObject(type, raw);
            return Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
        }

        private static string Plain(string name)
        {
            return name.Replace("_", "").ToUpperInvariant();
        }

        private static void SetMember(object obj, string key, JsonData value)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            string name = Plain(key);
            foreach (PropertyInfo p in obj.GetType().GetProperties(flags))
                if (p.CanWrite && p.GetIndexParameters().Length == 0 && Plain(p.Name) == name)
                {
                    p.SetValue(obj, Map(value, p.PropertyType));
                    return;
                }
            foreach (FieldInfo f in obj.GetType().GetFields(flags))
                if (!f.Name.Contains("<") && Plain(f.Name) == name)
                {
                    f.SetValue(obj, Map(value, f.FieldType));
                    return;
                }
        }
    }
}
