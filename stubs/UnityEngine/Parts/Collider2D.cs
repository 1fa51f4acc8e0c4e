// Stand-in for Unity's 2D colliders: keep whether they are enabled; there is no physics world.
namespace UnityEngine
{
    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }
}
