using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tap target on NGUI: a click runs OnTap; a long tap or a flick that the gesture library
/// reports while this object is pressed runs OnLongTap or the flick event.
/// </summary>
public class UITapButton : MonoBehaviour
{
    public List<EventDelegate> OnTap = new List<EventDelegate>();

    public List<EventDelegate> OnLongTap = new List<EventDelegate>();

    public ClickSoundType ButtonClickSoundType = ClickSoundType.OK;

    private System.Action<FlickDirection> onFlick;

    private bool isPressed;

    private bool isLongTapped;

    public UITapButton SetFlickEvent(System.Action<FlickDirection> flickEvent)
    {
        this.onFlick = flickEvent;
        return this;
    }

    void OnEnable()
    {
        Gesture.onLongTapE += this.onLongTapGesture;
        Gesture.onDraggingEndE += this.onDraggingEndGesture;
    }

    void OnDisable()
    {
        Gesture.onLongTapE -= this.onLongTapGesture;
        Gesture.onDraggingEndE -= this.onDraggingEndGesture;
        this.isPressed = false;
    }

    void OnPress(bool isDown)
    {
        this.isPressed = isDown;
        if (isDown)
        {
            this.isLongTapped = false;
        }
    }

    void OnClick()
    {
        // The release that ends a long tap is no tap.
        if (this.isLongTapped)
        {
            return;
        }

        if (this.OnTap.Count > 0)
        {
            ClickSoundManager.PlaySound(this.ButtonClickSoundType);
        }
        EventDelegate.Execute(this.OnTap);
    }

    private void onLongTapGesture(Tap tap)
    {
        if (this.isPressed)
        {
            this.isLongTapped = true;
            EventDelegate.Execute(this.OnLongTap);
        }
    }

    private void onDraggingEndGesture(DragInfo dragInfo)
    {
        if (this.isPressed && dragInfo.isFlick && this.onFlick != null)
        {
            Vector2 d = dragInfo.delta;
            this.onFlick(Mathf.Abs(d.x) > Mathf.Abs(d.y) ? (d.x > 0 ? FlickDirection.Right : FlickDirection.Left)
                : (d.y > 0 ? FlickDirection.Up : FlickDirection.Down));
        }
    }
}
