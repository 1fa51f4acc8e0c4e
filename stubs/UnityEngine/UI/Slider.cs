// Stand-in for uGUI's Slider: keeps a value within min..max and calls onValueChanged when it changes.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        public class SliderEvent : UnityEvent<float> { }

        private float val;
        /// <summary>
        /// Unlike Unity's Slider, changing a bound here does not clamp the stored value again.
        /// </summary>
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        public Direction direction { get; set; }
        public RectTransform fillRect { get; set; }
        public RectTransform handleRect { get; set; }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float value
        {
            get { return val; }
            set
            {
                float v = Math.Min(Math.Max(value, Math.Min(minValue, maxValue)), Math.Max(minValue, maxValue));
                if (wholeNumbers) v = (float)Math.Round(v);
                if (v == val) return;
                val = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
