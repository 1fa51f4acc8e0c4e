// Stand-in for Unity's PointerEventData: where a pointer event happened.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
    }
}
