// Stand-in for NGUI's UIScrollView: keeps its settings; nothing scrolls on screen, so it is never dragged.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

    // Set to ask for ResetPosition on the next update.
    public bool resetPositionNow;

    public bool isDragging { get { return false; } }

    void Update()
    {
        if (resetPositionNow) ResetPosition();
    }

    public void ResetPosition()
    {
        resetPositionNow = false;
        UpdatePosition();
    }

    public void UpdatePosition()
    {
        UpdateScrollbars();
    }

    public void UpdateScrollbars()
    {
    }
}
