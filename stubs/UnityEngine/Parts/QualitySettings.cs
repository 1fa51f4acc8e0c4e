// Stand-in for Unity's QualitySettings: keeps the vsync count set.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
