// Stand-in for Unity's Caching: the bundle cache is always ready and holds nothing.
namespace UnityEngine
{
    public static class Caching
    {
        public static bool ready => true;
        public static bool compressionEnabled { get; set; } = true;
        public static int expirationDelay { get; set; } = 12960000;
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
        public static bool ClearCache() => true;
    }
}
