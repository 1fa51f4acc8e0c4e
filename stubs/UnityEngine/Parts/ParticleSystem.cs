// Stand-in for Unity's ParticleSystem: emits nothing, so a system started is over at once.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private ParticleSystem() { }

        public bool isPlaying { get { return false; } }
        public bool isStopped { get { return true; } }

        public void Play() { }
        public void Stop() { }
    }
}
