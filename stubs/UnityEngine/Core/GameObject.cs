// Stand-in for Unity's UnityEngine.GameObject (engine stand-in; see README).
namespace UnityEngine
{
    public class GameObject : Object
    {
    }
}
