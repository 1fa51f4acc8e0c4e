// Stand-in for Unity's SceneManagement.LoadSceneMode.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
}
