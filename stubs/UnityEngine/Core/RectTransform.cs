// Stand-in for Unity's RectTransform: anchors, pivot and size; anchoredPosition is the local x/y.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(.5f, .5f);
        public Vector2 anchorMax { get; set; } = new Vector2(.5f, .5f);
        public Vector2 pivot { get; set; } = new Vector2(.5f, .5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        /// <summary>
        /// Only localPosition's x and y here; Unity measures it from the anchors' reference point.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        Vector2 Size
        {
            get
            {
                var p = (parentT as RectTransform)?.Size ?? Vector2.zero;
                return sizeDelta + Vector2.Scale(p, anchorMax - anchorMin);
            }
        }
        public Rect rect { get { var s = Size; return new Rect(-pivot.x * s.x, -pivot.y * s.y, s.x, s.y); } }
    }
}
