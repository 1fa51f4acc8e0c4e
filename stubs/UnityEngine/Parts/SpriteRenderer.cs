// Stand-in for Unity's SpriteRenderer: keeps its sprite and colour; its bounds are the sprite's size.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return base.bounds;
                Vector3 s = transform.lossyScale;
                float ppu = sprite.pixelsPerUnit;
                return new Bounds(transform.position, new Vector3(sprite.rect.width / ppu * s.x, sprite.rect.height / ppu * s.y, 0f));
            }
        }
    }
}
