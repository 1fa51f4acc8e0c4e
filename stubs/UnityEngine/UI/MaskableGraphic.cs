// Stand-in for uGUI's MaskableGraphic: a Graphic a Mask may clip.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
