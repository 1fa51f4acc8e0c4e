// Stand-in for Unity's AnimatorOverrideController: a controller plus the clips put in place of its own.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        private readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();

        public AnimatorOverrideController() { }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        // The clips put in place (the controller's own are not here).
        public override AnimationClip[] animationClips => overrides.Values.ToArray();

        public AnimationClip this[string name]
        {
            get { AnimationClip c; return overrides.TryGetValue(name, out c) ? c : null; }
            set { overrides[name] = value; }
        }
    }
}
