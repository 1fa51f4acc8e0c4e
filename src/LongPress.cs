using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Long press on a uGUI object: onLongPress runs once when the pointer has stayed down on it for
/// MC_Def.LONG_TAP_TIME seconds. Releasing or leaving the object first cancels it.
/// </summary>
public class LongPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
	public UnityEvent onLongPress = new UnityEvent();

	/// <summary> The pointer is down and the long press has not run yet </summary>
	public bool pressed;

	private float fDownTime;

	public void OnPointerDown(PointerEventData eventData)
	{
		pressed = true;
		fDownTime = Time.time;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		pressed = false;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		pressed = false;
	}

	private void Update()
	{
		if (pressed && MC_Def.LONG_TAP_TIME <= Time.time - fDownTime)
		{
			pressed = false;
			onLongPress.Invoke();
		}
	}
}
