// Stand-in for Unity's SerializeField attribute: a private field kept by Instantiate and filled on placeholders.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute
    {
    }
}
