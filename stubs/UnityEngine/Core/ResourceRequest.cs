// Stand-in for Unity's ResourceRequest: an asynchronous Resources.Load, done at once.
namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
