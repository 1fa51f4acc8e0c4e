// Stand-in for Unity's Screen: a fixed portrait screen size.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 640; } }
        public static int height { get { return 1136; } }
    }
}
