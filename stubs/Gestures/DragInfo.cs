// Stand-in for the touch-gesture library's drag record: where the drag is, how far it moved, and whether it was a flick.
using UnityEngine;

public class DragInfo
{
    public Vector2 pos;
    public Vector2 delta;
    public bool isFlick;

    public DragInfo(Vector2 pos, Vector2 delta, bool isFlick)
    {
        this.pos = pos;
        this.delta = delta;
        this.isFlick = isFlick;
    }
}
