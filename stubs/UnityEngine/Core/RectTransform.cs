// Stand-in for Unity's UnityEngine.RectTransform (engine stand-in; see README).
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
