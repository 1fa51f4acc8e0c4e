// Stand-in for NGUI's NGUIText: only the text alignment names the scripts use.
public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }
}
