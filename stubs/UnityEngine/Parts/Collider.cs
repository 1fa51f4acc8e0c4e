// Stand-in for Unity's 3D colliders: keep whether they are enabled; there is no physics world.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }
}
