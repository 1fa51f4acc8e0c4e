// Stand-in for Unity's UnityEngine.Transform (engine stand-in; see README).
namespace UnityEngine
{
    public class Transform : Component
    {
    }
}
