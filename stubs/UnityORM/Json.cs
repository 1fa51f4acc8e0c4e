// Stand-in for UnityORM's Json helper: writes objects as JSON text (hands on to LitJson).
namespace UnityORM
{
    public static class Json
    {
        public static string Serialize(object obj)
        {
            return LitJson.JsonMapper.ToJson(obj);
        }
    }
}
