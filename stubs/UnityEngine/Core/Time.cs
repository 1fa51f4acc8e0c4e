// Stand-in for Unity's Time: game time that moves by a fixed step each frame (Player.Step).
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// Follows the fixed-step unscaledTime here, not the wall clock as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = Player.FrameTime;
        public static int frameCount { get; internal set; }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = Player.FrameTime;
            unscaledTime += unscaledDeltaTime;
            deltaTime = unscaledDeltaTime * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0;
            timeScale = 1;
            frameCount = 0;
        }
    }
}
