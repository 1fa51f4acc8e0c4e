// Stand-in for NGUI's UIScrollBar: keeps its value and the size of its bar.
public class UIScrollBar : UISlider
{
    public float barSize = 1f;
}
