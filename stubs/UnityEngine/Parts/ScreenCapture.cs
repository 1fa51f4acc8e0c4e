// Stand-in for Unity's ScreenCapture: nothing is drawn here, so a capture is recorded, not written.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class ScreenCapture
    {
        public static readonly List<string> Captured = new List<string>();
        public static void CaptureScreenshot(string filename) { Captured.Add(filename); }
    }
}
