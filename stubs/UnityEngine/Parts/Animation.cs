// Stand-in for Unity's legacy Animation: keeps its clip; no clip runs here, so a clip played is over at once.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationState
    {
        public string name { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        private readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        public AnimationClip clip { get; set; }
        public bool isPlaying { get { return false; } }
        public bool Play() { return clip != null; }
        public bool Play(string animation) { return true; }
        public void Stop() { }

        // The clip of that name; on an object whose clips are not here, a blank clip of that name.
        public AnimationClip GetClip(string name)
        {
            AnimationClip c;
            if (!clips.TryGetValue(name, out c)) clips[name] = c = new AnimationClip { name = name };
            return c;
        }

        // No state is playing, so there is none to list.
        public IEnumerator GetEnumerator() { return new List<AnimationState>().GetEnumerator(); }
    }
}
