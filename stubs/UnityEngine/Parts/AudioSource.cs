// Stand-in for Unity's AudioSource: keeps its clip, volume and loop flag; plays no sound.
// Clips hold no samples, so a clip ends as soon as it starts unless it loops (then it plays until Stop or Pause).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        // Clips hold no samples, so the play position stays at the start.
        public int timeSamples { get { return 0; } }
        public bool isPlaying { get { return playing && loop && clip != null; } }

        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
