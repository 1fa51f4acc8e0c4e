// Stand-in for uGUI's LayoutGroup and VerticalLayoutGroup: keep their settings; lay nothing out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
        public TextAnchor childAlignment { get; set; }
    }

    public class VerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }
}
