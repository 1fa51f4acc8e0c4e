// Stand-in for uGUI's Text: keeps its text and settings; measures its preferred size roughly.
// A character is fontSize wide, a line fontSize * lineSpacing high.
using System;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public bool supportRichText { get; set; } = true;
        public TextAnchor alignment { get; set; }
        public bool alignByGeometry { get; set; }
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;

        private string[] Lines() { return (text ?? "").Split('\n'); }

        public float preferredWidth
        {
            get { int n = 0; foreach (var l in Lines()) n = Math.Max(n, l.Length); return n * fontSize; }
        }

        public float preferredHeight { get { return Lines().Length * fontSize * lineSpacing; } }
    }
}
