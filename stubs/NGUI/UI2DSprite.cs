// Stand-in for NGUI's UI2DSprite: keeps the sprite set on it; draws nothing.
using UnityEngine;

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}
