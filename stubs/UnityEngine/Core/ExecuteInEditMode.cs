// Stand-in for Unity's ExecuteInEditMode attribute (editor only; no effect).
namespace UnityEngine
{
    public sealed class ExecuteInEditMode : System.Attribute
    {
    }
}
