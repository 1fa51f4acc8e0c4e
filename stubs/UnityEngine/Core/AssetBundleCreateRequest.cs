// Stand-in for Unity's AssetBundleCreateRequest: an asynchronous bundle load, done at once.
namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }
}
