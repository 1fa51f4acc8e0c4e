// Stand-in for NGUI's UIPanel: keeps its anchors and alpha; clips and draws nothing.
public class UIPanel : UIRect
{
}
