// Stand-in for Unity's AsyncOperation: done once the Player has carried the work out.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress => isDone ? 1 : 0;
    }
}
