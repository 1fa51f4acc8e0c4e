// Stand-in for Unity's AddComponentMenu attribute (editor only; no effect).
namespace UnityEngine
{
    public sealed class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
