// Stand-in for NGUI's UITexture: keeps the texture set on it; draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
