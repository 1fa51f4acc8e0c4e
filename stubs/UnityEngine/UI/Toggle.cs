// Stand-in for uGUI's Toggle: keeps isOn and calls onValueChanged when it changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        private bool isOnValue;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        public bool isOn
        {
            get { return isOnValue; }
            set { if (isOnValue == value) return; isOnValue = value; onValueChanged.Invoke(value); }
        }
    }
}
