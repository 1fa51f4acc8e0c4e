// Stand-in for Unity's Renderer and its plain kinds: keep their material and sorting; draw nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material mat;

        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        // Like Unity, a renderer asked for its material always has one (a blank one at first).
        public Material material
        {
            get { return mat ?? (mat = new Material((Shader)null)); }
            set { mat = value; }
        }

        // Where the renderer sits; a plain renderer has no drawn size.
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
    }
}
