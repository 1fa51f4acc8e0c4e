// Stand-in for Unity's Profiler: managed memory figures from the .NET runtime.
namespace UnityEngine
{
    public static class Profiler
    {
        public static uint GetMonoUsedSize() => (uint)System.GC.GetTotalMemory(false);
        public static uint GetMonoHeapSize() => (uint)System.GC.GetGCMemoryInfo().HeapSizeBytes;
    }
}
