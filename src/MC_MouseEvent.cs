/*
 * Tracks one press on a UI object: pointer-down records the time and shrinks the object, Update
 * fires onLongTap once the press outlasts MC_Def.LONG_TAP_TIME, and pointer-up restores the scale
 * and fires onShortTap only when no long tap fired. fTapTime of 0 means no press is active.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// 押した物への短いタップと長押し (押している間は少し縮めて見せる)
/// </summary>
public class MC_MouseEvent : MonoBehaviour
, IPointerDownHandler
, IPointerUpHandler
{
	// 押している間の大きさ
	private const float PRESS_SCALE = 0.95f;

	public UnityAction<GameObject> onShortTap { private get; set; }

	public UnityAction<GameObject> onLongTap { private get; set; }

	// 押した時刻 (0 は押していない)
	private float fTapTime;

	private bool bLongTap;

	private bool bAnim = true;

	private Vector3 vecScale;

	private void Update()
	{
		// bLongTap makes the long tap fire once per press; with no onLongTap set it stays false,
		// so a long hold still counts as a short tap on release.
		if (0.0f == fTapTime || bLongTap || null == onLongTap || Time.time - fTapTime <= MC_Def.LONG_TAP_TIME)
		{
			return;
		}
		bLongTap = true;
		onLongTap.Invoke(gameObject);
	}

	/// <summary>押している間の縮みの有無</summary>
	public void setAnimEnable(bool bEnable)
	{
		bAnim = bEnable;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		fTapTime = Time.time;
		bLongTap = false;
		// The scale at press time is saved so release restores it exactly.
		vecScale = transform.localScale;
		if (bAnim)
		{
			transform.localScale = vecScale * PRESS_SCALE;
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (0.0f == fTapTime)
		{
			return;
		}
		fTapTime = 0.0f;
		transform.localScale = vecScale;
		// 長押しの後の指離しはタップにしない
		if (!bLongTap && null != onShortTap)
		{
			onShortTap.Invoke(gameObject);
		}
	}
}
