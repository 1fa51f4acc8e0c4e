// Stand-in for NGUI's UIRect: the base of widgets and panels; keeps the anchors set on it.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    // One side's anchor: a point at `relative` (0..1) across the target plus `absolute` pixels.
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;
        public UIRect rect;
        public Camera targetCam;

        public void Set(Transform t, float rel, float abs)
        {
            target = t;
            relative = rel;
            absolute = Mathf.RoundToInt(abs);
            rect = t != null ? t.GetComponent<UIRect>() : null;
        }
    }

    public virtual float alpha { get; set; } = 1f;

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    static Transform T(GameObject go) { return go != null ? go.transform : null; }

    // Anchors to the target with no offsets; null clears the anchors.
    public void SetAnchor(GameObject go)
    {
        SetAnchor(go, 0f, 0f, 0f, 0f, 1f, 0f, 1f, 0f);
    }

    // Stretches to the target's edges, inset by the given pixels.
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        SetAnchor(go, 0f, left, 0f, bottom, 1f, right, 1f, top);
    }

    public void SetAnchor(GameObject go, float left, float leftOffset, float bottom, float bottomOffset,
        float right, float rightOffset, float top, float topOffset)
    {
        leftAnchor.Set(T(go), left, leftOffset);
        bottomAnchor.Set(T(go), bottom, bottomOffset);
        rightAnchor.Set(T(go), right, rightOffset);
        topAnchor.Set(T(go), top, topOffset);
    }

    // Looks up again the rect of each anchor's target.
    public void ResetAnchors()
    {
        foreach (AnchorPoint a in new[] { leftAnchor, bottomAnchor, rightAnchor, topAnchor })
            a.rect = a.target != null ? a.target.GetComponent<UIRect>() : null;
    }

    // Nothing is laid out, so there is no position to update.
    public void UpdateAnchors()
    {
    }

    public void SetLeftAnchor(GameObject go, float relative, float absolute) { leftAnchor.Set(T(go), relative, absolute); }
    public void SetRightAnchor(GameObject go, float relative, float absolute) { rightAnchor.Set(T(go), relative, absolute); }
    public void SetBottomAnchor(GameObject go, float relative, float absolute) { bottomAnchor.Set(T(go), relative, absolute); }
    public void SetTopAnchor(GameObject go, float relative, float absolute) { topAnchor.Set(T(go), relative, absolute); }
}
