// Stand-in for Unity's UnityEngine.Component (engine stand-in; see README).
namespace UnityEngine
{
    public class Component : Object
    {
    }
}
