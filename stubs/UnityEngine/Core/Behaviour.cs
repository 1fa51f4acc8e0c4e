// Stand-in for Unity's UnityEngine.Behaviour (engine stand-in; see README).
namespace UnityEngine
{
    public class Behaviour : Component
    {
    }
}
