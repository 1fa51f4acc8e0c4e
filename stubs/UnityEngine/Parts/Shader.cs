// Stand-in for Unity's Shader: a shader known by its name.
namespace UnityEngine
{
    public class Shader : Object
    {
        private Shader() { }

        public static Shader Find(string name) { return new Shader { name = name }; }
    }
}
