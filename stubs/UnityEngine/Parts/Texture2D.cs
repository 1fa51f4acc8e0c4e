// Stand-in for Unity's Texture2D: keeps its size; its pixels are drawn nowhere.
namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        private Texture2D() { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        public void SetPixel(int x, int y, Color color) { }
        // Nothing is drawn here, so there are no screen pixels to copy.
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }
}
