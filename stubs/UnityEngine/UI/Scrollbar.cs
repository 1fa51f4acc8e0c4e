// Stand-in for uGUI's Scrollbar: keeps its value (0..1).
namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        public float value { get; set; }
    }
}
