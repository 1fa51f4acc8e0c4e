// Stand-in for Unity's YieldInstruction: base of what a coroutine may wait for.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
