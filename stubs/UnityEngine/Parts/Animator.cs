// Stand-in for Unity's Animator: keeps its controller, speed, parameters and the state last played.
// No clip's keys run here, so the current state reads as already played through (normalizedTime 1); the events of the
// controller's clips are sent to the object as game time passes from when the Animator's object went active.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public int nameHash { get; internal set; }
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }

        public bool IsName(string name) { return name == stateName || Animator.StringToHash(name) == nameHash; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, AnimatorControllerParameterType> types = new Dictionary<string, AnimatorControllerParameterType>();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private string stateName = "";
        private int stateHash;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }

        // The parameters set so far (the controller asset that would list them is not here).
        public AnimatorControllerParameter[] parameters
        {
            get
            {
                var list = new List<AnimatorControllerParameter>();
                foreach (var p in types) list.Add(new AnimatorControllerParameter { name = p.Key, type = p.Value });
                return list.ToArray();
            }
        }

        // Any fixed string hash does, as long as Play(hash) and StringToHash agree.
        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                return h;
            }
        }

        private void Set(string name, AnimatorControllerParameterType type, object value) { types[name] = type; values[name] = value; }
        private T Get<T>(string name) { object v; return values.TryGetValue(name, out v) && v is T ? (T)v : default(T); }

        public void SetBool(string name, bool value) { Set(name, AnimatorControllerParameterType.Bool, value); }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetInteger(string name, int value) { Set(name, AnimatorControllerParameterType.Int, value); }
        public void SetFloat(string name, float value) { Set(name, AnimatorControllerParameterType.Float, value); }
        public void SetTrigger(string name) { Set(name, AnimatorControllerParameterType.Trigger, true); }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            this.stateName = stateName;
            stateHash = StringToHash(stateName);
        }

        public void Play(int stateNameHash) { stateName = ""; stateHash = stateNameHash; }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { Play(stateName); }
        public void Update(float deltaTime) { }

        internal float playTime;

        // The events whose time the clips passed in this step.
        internal void Tick(float deltaTime)
        {
            float before = playTime;
            playTime += deltaTime * speed;
            foreach (var clip in runtimeAnimatorController?.animationClips ?? new AnimationClip[0])
                foreach (var e in clip.events)
                    if (e.time >= before && e.time < playTime) gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { stateName = stateName, nameHash = stateHash, normalizedTime = 1f, length = 0f };
        }
    }
}
