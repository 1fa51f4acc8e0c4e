// Stand-in for Unity's AnimationClip: a named clip asset; no keys here, only its events (a method of the object's scripts,
// called at a time of the clip).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public AnimationClip() { }

        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
    }

    public class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
    }
}
