// Stand-in for Unity's BaseEventData: the data an event handler receives.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}
