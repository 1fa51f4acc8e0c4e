// Stand-in for Unity's SceneManagement.Scene: a loaded scene's name and index (in the order scenes were first loaded).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }
}
