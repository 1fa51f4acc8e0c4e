// Stand-in for Unity's RuntimeAnimatorController: an animator controller asset (its states are not here, nor its clips).
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        protected RuntimeAnimatorController() { }

        public virtual AnimationClip[] animationClips => new AnimationClip[0];
    }
}
