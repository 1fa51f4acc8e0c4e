// Stand-in for NGUI's UIInput: keeps the text typed into it and shows it on its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;

    // True while the field has the keyboard focus.
    public bool isSelected;

    string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? "";
            // As NGUI, the label is the one set, else the input's own (or its child's).
            UILabel shown = label != null ? label : GetComponentInChildren<UILabel>();
            if (shown != null) shown.text = mValue;
        }
    }
}
