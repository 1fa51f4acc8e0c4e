// Stand-in for uGUI's Image: keeps its sprite and settings; SetNativeSize sizes the object to the sprite.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public bool preserveAspect { get; set; }

        public void SetNativeSize()
        {
            var rt = GetComponent<RectTransform>();
            if (sprite != null && rt != null) rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }
}
