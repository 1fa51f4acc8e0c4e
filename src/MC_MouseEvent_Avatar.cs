/*
 * Turns pointer down and up events on this object into one of three gestures: a long press, a
 * short tap, or a four-way swipe. The pointer handlers only record positions, the down time and
 * whether the pointer is held. Update polls that state each frame, fires the matching callback,
 * then clears fTapTime to end the gesture. A long press is reported with true when the hold passes
 * the threshold and with false on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Mouse event avatar.
/// </summary>
public class MC_MouseEvent_Avatar : MonoBehaviour
, IPointerDownHandler
, IPointerUpHandler
, IPointerEnterHandler
, IPointerExitHandler {
	public enum	E_DIR {
		UP = 0,
		DOWN,
		LEFT,
		RIGHT,
	}
	
	/// <summary>
	/// Time.time of the last pointer down; 0 means no gesture is in progress.
	/// </summary>
	private float fTapTime;
	
	private bool  bTapDown;

	private bool  bLongTap;
	
	private float fLongTapTime;

	private Vector3 vecDownPos;
	
	private Vector3 vecUpPos;
	
	public UnityAction<GameObject,E_DIR>	onSwipe {private get;set;}
	
	public UnityAction<GameObject>			onShortTap {private get;set;}
	
	public UnityAction<GameObject,bool>		onLongTap {private get;set;}
	
	/// <summary>
	/// 初期化.
	/// </summary>
	private void	Awake() {
		onShortTap = null;
		onLongTap = null;
		fTapTime = 0.0f;
		bTapDown = false;
		bLongTap = false;

		// A value already set before Awake is kept; otherwise the default from MC_Def is used.
		if(0.0f == fLongTapTime) {
			fLongTapTime = MC_Def.LONG_TAP_TIME;
		}
	}
	
	private void	Start() {}
	
	private void	OnDestroy() {}

	private void	Update () {
		float fDownTime = fTapTime;
		if(0.0f == fDownTime) {
			return;
		}
		// The hold time is measured from pointer down, whether or not the pointer has been
		// released.
		if(false == bLongTap && fLongTapTime < Time.time - fDownTime) {
			if(null == onLongTap) {
				return;
			}
			onLongTap.Invoke(gameObject,true);
			bLongTap = true;
		}
		else if(false == bTapDown) {
			if(bLongTap) {
				onLongTap.Invoke(gameObject,false);
				bLongTap = false;
			}
			else {
				float fDist = MC_Math.getDistance(vecUpPos,vecDownPos);
				// Movement under SWIPE_DISTANCE between down and up counts as a tap.
				if(fDist < MC_Def.SWIPE_DISTANCE) {
					if(null == onShortTap) {
						fTapTime = 0.0f;
						return;
					}
					onShortTap.Invoke(gameObject);
				}
				else {
					if(null == onSwipe) {
						fTapTime = 0.0f;
						return;
					}
					float fDirection = MC_Math.getDirection(vecUpPos.x - vecDownPos.x,vecUpPos.y - vecDownPos.y);
					// Folds the angle into 0 to 180. For example, 300 folds to 60, which lies
					// between 45 and 135, and since the raw angle is above 180 the swipe is LEFT;
					// a raw angle of 20 gives UP.
					float fDirAbs = fDirection;
					if(180.0f < fDirAbs) {
						fDirAbs = 360.0f - fDirAbs;
					}
					E_DIR eDir;
					if(fDirAbs < 45.0f) {
						eDir = E_DIR.UP;
					}
					else if(135.0f < fDirAbs) {
						eDir = E_DIR.DOWN;
					}
					else if(180.0f < fDirection) {
						eDir = E_DIR.LEFT;
					}
					else {
						eDir = E_DIR.RIGHT;
					}
					onSwipe.Invoke(gameObject,eDir);
				}
			}
			fTapTime = 0.0f;
		}
	}
	
	public	void	setup(float fLongTapTime) {
		this.fLongTapTime = fLongTapTime;
	}
	
	public	Vector3	getDragPos() {
		// Offset of the current mouse position from where the press began.
		return Input.mousePosition - vecDownPos;
	}

	#region
	public	void	OnPointerDown(PointerEventData eventData)
	{
		vecDownPos = eventData.position;
		bTapDown = true;
		fTapTime = Time.time;
	}
	
	public	void	OnPointerUp(PointerEventData eventData)
	{
		vecUpPos = eventData.position;
		bTapDown = false;
	}
	
	public	void	OnPointerEnter(PointerEventData eventData) {}
	
	public	void	OnPointerExit(PointerEventData eventData) {
		if(false == bTapDown) {
			return;
		}
	}

	#endregion
}
