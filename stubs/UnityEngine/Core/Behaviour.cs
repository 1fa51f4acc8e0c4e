// Stand-in for Unity's UnityEngine.Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledState = true;
        public bool enabled
        {
            get => enabledState;
            set { if (enabledState == value) return; enabledState = value; (this as MonoBehaviour)?.Sync(); }
        }
    }
}
