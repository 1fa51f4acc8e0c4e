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
            if (label != null) label.text = mValue;
        }
    }
}
