// Stand-in for Unity's AudioClip: a named sound asset with no samples.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip() { }

        // A usual sample rate; the clip itself holds no samples.
        public int frequency { get { return 44100; } }
    }
}
