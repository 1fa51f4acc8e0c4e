// Stand-in for Unity's Physics and Physics2D: no physics world; a ray along z (the cameras are orthographic) hits the enabled
// 3D collider on an active object whose unit box, scaled by the object's scale, holds the ray's x and y, the nearest ahead first.
// A 2D point hits nothing.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            float nearest = float.MaxValue;
            foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
            {
                Vector3 p = c.transform.position, s = c.transform.lossyScale, o = ray.origin;
                float ahead = ray.direction.z < 0 ? o.z - p.z : p.z - o.z;
                if (!c.enabled || ahead < 0 || ahead >= nearest || Mathf.Abs(o.x - p.x) > Mathf.Abs(s.x) / 2 || Mathf.Abs(o.y - p.y) > Mathf.Abs(s.y) / 2) continue;
                nearest = ahead;
                hitInfo.collider = c;
            }
            return hitInfo.collider != null;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(new Ray(origin, direction), out hitInfo); }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) { return null; }
    }
}
