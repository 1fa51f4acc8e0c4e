// Stand-in for Unity's CanvasGroup: keeps the alpha set on it.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }
}
