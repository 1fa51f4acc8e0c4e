// Stand-in for Unity's Font: a named font asset; draws nothing.
namespace UnityEngine
{
    public class Font : Object
    {
        public Font() { }
    }
}
