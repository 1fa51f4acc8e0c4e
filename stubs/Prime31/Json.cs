// Stand-in for the Prime31 plugins' Json helper: encodes and decodes JSON for real (hands on to LitJson).
using LitJson;

namespace Prime31
{
    public static class Json
    {
        public static string encode(object obj)
        {
            return JsonMapper.ToJson(obj);
        }

        public static T decode<T>(string json)
        {
            return JsonMapper.ToObject<T>(json);
        }

        // Turns an object (e.g. a list of plain objects or a decoded dictionary) into T, going
        // through its JSON text; a rootElement picks that member first.
        public static T decodeObject<T>(object jsonObject, string rootElement = null)
        {
            string json = JsonMapper.ToJson(jsonObject);
            if (rootElement != null) json = JsonMapper.ToObject(json)[rootElement].ToJson();
            return JsonMapper.ToObject<T>(json);
        }
    }
}
