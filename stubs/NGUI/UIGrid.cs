// Stand-in for NGUI's UIGrid: keeps its layout settings; Reposition places nothing (nothing is drawn).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;

    // Set to ask for Reposition on the next update.
    public bool repositionNow;

    void Update()
    {
        if (repositionNow) Reposition();
    }

    public void Reposition()
    {
        repositionNow = false;
    }
}
