// Stand-in for the MiniJSON_2 helper: JSON text to and from Dictionary<string,object> / List<object> / long / double / string / bool / null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using LitJson;

namespace MiniJSON_2
{
    public static class Json
    {
        // Text that is not JSON gives null.
        public static object Deserialize(string json)
        {
            try { return Plain(JsonMapper.ToObject(json)); }
            catch (JsonException) { return null; }
        }

        private static object Plain(JsonData data)
        {
            if (data == null) return null;
            if (data.IsObject)
            {
                var dict = new Dictionary<string, object>();
                foreach (string key in data.Keys) dict[key] = Plain(data[key]);
                return dict;
            }
            if (data.IsArray)
            {
                var list = new List<object>();
                for (int i = 0; i < data.Count; i++) list.Add(Plain(data[i]));
                return list;
            }
            if (data.IsString) return (string)data;
            if (data.IsInt) return (long)(int)data;
            if (data.IsLong) return (long)data;
            if (data.IsDouble) return (double)data;
            return (bool)data;
        }

        public static string Serialize(object obj)
        {
            var sb = new StringBuilder();
            Write(sb, obj);
            return sb.ToString();
        }

        private static void Write(StringBuilder sb, object value)
        {
            switch (value)
            {
                case null: sb.Append("null"); break;
                case string s: Quote(sb, s); break;
                case bool b: sb.Append(b ? "true" : "false"); break;
                case char c: Quote(sb, c.ToString()); break;
                case IDictionary dict:
                    sb.Append('{');
                    bool first = true;
                    foreach (DictionaryEntry e in dict)
                    {
                        if (!first) sb.Append(',');
                        first = false;
                        Quote(sb, e.Key.ToString());
                        sb.Append(':');
                        Write(sb, e.Value);
                    }
                    sb.Append('}');
                    break;
                case IEnumerable list:
                    sb.Append('[');
                    bool firstItem = true;
                    foreach (object item in list)
                    {
                        if (!firstItem) sb.Append(',');
                        firstItem = false;
                        Write(sb, item);
                    }
                    sb.Append(']');
                    break;
                case float f: sb.Append(f.ToString("R", CultureInfo.InvariantCulture)); break;
                case double d: sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); break;
                case Enum _: Quote(sb, value.ToString()); break;
                case IConvertible n when n.GetTypeCode() >= TypeCode.SByte && n.GetTypeCode() <= TypeCode.Decimal: sb.Append(n.ToString(CultureInfo.InvariantCulture)); break;
                default: Quote(sb, value.ToString()); break;
            }
        }

        private static void Quote(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
