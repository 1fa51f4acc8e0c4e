// Stand-in for the touch-gesture library's event hub: scripts subscribe to its events; the runner and tests play the player's hand through the raise methods (ShortTap, LongTap, ChargeStart, ChargeEnd, DraggingEnd, SwipeDrag).
using UnityEngine;

public static class Gesture
{
    public delegate void ShortTapHandler(Vector2 pos);
    public delegate void LongTapHandler(Tap tap);
    public delegate void ChargeHandler(ChargedInfo info);
    public delegate void DragHandler(DragInfo info);

    public static event ShortTapHandler onShortTapE;
    public static event LongTapHandler onLongTapE;
    public static event ChargeHandler onChargeStartE;
    public static event ChargeHandler onChargeEndE;
    public static event DragHandler onDraggingEndE;
    public static event DragHandler onSwipeDragE;

    public static void ShortTap(Vector2 pos) { onShortTapE?.Invoke(pos); }
    public static void LongTap(Vector2 pos) { onLongTapE?.Invoke(new Tap(pos)); }
    public static void ChargeStart(Vector2 pos) { onChargeStartE?.Invoke(new ChargedInfo(pos)); }
    public static void ChargeEnd(Vector2 pos) { onChargeEndE?.Invoke(new ChargedInfo(pos)); }
    public static void DraggingEnd(Vector2 pos, Vector2 delta, bool isFlick) { onDraggingEndE?.Invoke(new DragInfo(pos, delta, isFlick)); }
    public static void SwipeDrag(Vector2 pos, Vector2 delta, bool isFlick) { onSwipeDragE?.Invoke(new DragInfo(pos, delta, isFlick)); }
}
