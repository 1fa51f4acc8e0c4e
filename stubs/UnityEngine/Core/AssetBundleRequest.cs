// Stand-in for Unity's AssetBundleRequest: an asynchronous asset load from a bundle, done at once.
namespace UnityEngine
{
    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
