// Stand-in for the touch-gesture library's charge (press-and-hold) record: where the finger is held.
using UnityEngine;

public class ChargedInfo
{
    public Vector2 pos;

    public ChargedInfo(Vector2 pos)
    {
        this.pos = pos;
    }
}
