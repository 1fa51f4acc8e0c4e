// Stand-in for Unity's UnityEngine.MonoBehaviour (engine stand-in; see README).
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
    }
}
