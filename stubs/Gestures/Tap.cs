// Stand-in for the touch-gesture library's tap record: where the finger touched.
using UnityEngine;

public class Tap
{
    public Vector2 pos;

    public Tap(Vector2 pos)
    {
        this.pos = pos;
    }
}
