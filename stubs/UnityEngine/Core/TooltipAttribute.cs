// Stand-in for Unity's Tooltip attribute (editor only; no effect).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class TooltipAttribute : PropertyAttribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }
}
