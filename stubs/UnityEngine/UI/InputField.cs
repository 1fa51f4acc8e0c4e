// Stand-in for uGUI's InputField: keeps the text typed or set.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }
}
