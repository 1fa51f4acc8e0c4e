// Stand-in for NGUI's UILabel: keeps the text and style set on it; draws nothing.
using UnityEngine;

public class UILabel : UIWidget
{
    public string text = "";
    public int fontSize = 16;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public Color gradientTop = Color.white;
    public Color gradientBottom = Color.white;

    // Text is not laid out, so the point cannot pick a link: the first [url=...] link of the
    // text is taken as the one touched, or null if the text has none.
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        if (string.IsNullOrEmpty(text)) return null;
        int start = text.IndexOf("[url=");
        if (start < 0) return null;
        start += 5;
        int end = text.IndexOf(']', start);
        return end < 0 ? null : text.Substring(start, end - start);
    }
}
