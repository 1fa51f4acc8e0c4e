// Stand-in for Unity's Space enum (Transform.Translate/Rotate).
namespace UnityEngine
{
    public enum Space { World, Self }
}
