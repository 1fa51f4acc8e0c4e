// Stand-in for Unity's PropertyAttribute: base of inspector attributes (no effect).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : System.Attribute
    {
    }
}
