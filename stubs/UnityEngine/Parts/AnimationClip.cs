// Stand-in for Unity's AnimationClip: a named clip asset (no keys here).
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public AnimationClip() { }
    }
}
