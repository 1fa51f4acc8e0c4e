// Stand-in for uGUI's Graphic: keeps its colour, material and raycast flag; draws nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public Material material { get; set; }

        public void SetAllDirty() { }
    }
}
