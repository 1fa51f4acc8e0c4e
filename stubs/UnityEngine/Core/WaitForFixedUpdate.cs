// Stand-in for Unity's WaitForFixedUpdate: a coroutine goes on at the next fixed step.
namespace UnityEngine
{
    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }
}
