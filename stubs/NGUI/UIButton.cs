// Stand-in for NGUI's UIButton: a click (the OnClick message) runs its onClick delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    // The button whose click is being handled, while its delegates run.
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public Sprite normalSprite2D;

    bool mIsEnabled = true;

    // False stops clicks and shows the button as disabled.
    public bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set
        {
            mIsEnabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    protected virtual void OnClick()
    {
        if (!isEnabled) return;
        UIButton previous = current;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = previous; }
    }
}
