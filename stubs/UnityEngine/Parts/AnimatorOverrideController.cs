// Stand-in for Unity's AnimatorOverrideController: a controller plus the clips put in place of its own.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        private readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();

        public AnimatorOverrideController() { }

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public AnimationClip this[string name]
        {
            get { AnimationClip c; return overrides.TryGetValue(name, out c) ? c : null; }
            set { overrides[name] = value; }
        }
    }
}
