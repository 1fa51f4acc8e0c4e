/*
 * Animates a UI or scene object in and out with zoom, fade or slide effects, driven by a
 * four-stage state machine. startActIn, allowed only from WAIT, enters ACT_IN. Update then raises
 * progress from 0 to 1 and moves to PLAY. startActOut, allowed only from PLAY, enters ACT_OUT,
 * where progress falls from 1 to 0, after which the object is deactivated and returns to WAIT.
 * _updateAct turns a progress value into scale, alpha or offset using the in or out settings
 * picked by eActType. draw and hide jump straight to the shown or hidden pose.
 */
using UnityEngine;
using UnityEngine.UI;

public class MC_DrawStyle : MonoBehaviour {

	private string CANVAS_NAME 	= "Common_Canvas";

	public enum E_ACT_STATE {
		WAIT,			
		ACT_IN,
		PLAY,					
		ACT_OUT,				
		MAX
	}
	
	public enum E_ACT_TYPE {
		IN,					
		OUT,
		MAX,
		// 窓の開閉 (ウィンドウの呼び名)
		OPEN = IN,
		SHOW = IN,
		CLOSE = OUT,
	}
	
	public enum E_ANIM_MOVE_DIR {
		UP,					
		DOWN,
		LEFT,
		RIGHT,
		MAX
	}
	
	public enum E_ANIM_TYPE {
		ZOOM,					
		FADE,
		MOVE,
		ZOOM_FADE,
		MOVE_FADE,
		MAX
	}

	public enum E_INTER_TYPE {
		LINEAR,					
		BEZIERS,	
		MAX
	}


	private E_ACT_STATE eState 			= E_ACT_STATE.WAIT;				
	private E_ACT_TYPE eActType 		= E_ACT_TYPE.OUT;				
	public float fAnimTime			= 0f;
	private float fAnimStartTime	= 0f;

	public E_ANIM_TYPE 			eAnimType_in		= E_ANIM_TYPE.ZOOM;
	public E_ANIM_MOVE_DIR 		eAnimMoveDir_in		= E_ANIM_MOVE_DIR.UP;
	public E_INTER_TYPE 		eInterType_in		= E_INTER_TYPE.LINEAR;
	public float fDilayTime_in 	= 0f;
	public float fInter_in 		= 0.2f;

	public E_ANIM_TYPE 			eAnimType_out		= E_ANIM_TYPE.ZOOM;
	public E_ANIM_MOVE_DIR 		eAnimMoveDir_out	= E_ANIM_MOVE_DIR.UP;
	public E_INTER_TYPE 		eInterType_out		= E_INTER_TYPE.LINEAR;
	public float fInter_out 	= 0.2f;
	public float fDilayTime_out = 0f;
	
	/// <summary>
	/// Rest position captured in Awake. Every pose is set relative to it, and setBasePos replaces
	/// it.
	/// </summary>
	private Vector3 vecPos 				= Vector3.zero;			

	/// <summary>
	/// Used to size slides: the rect of the object named "Common_Canvas" for UI objects, or a fixed
	/// 6.6 × 15 rect otherwise.
	/// </summary>
	private Rect rectCanvas;

	
	void Awake () {
		eState = E_ACT_STATE.WAIT;
		eActType = E_ACT_TYPE.OUT;
		
		if (null != this.GetComponent<RectTransform>()) {
			vecPos = this.GetComponent<RectTransform>().anchoredPosition;
			// Needs an object named Common_Canvas with a RectTransform in the scene whenever this
			// object has a RectTransform.
			rectCanvas = GameObject.Find(CANVAS_NAME).GetComponent<RectTransform>().rect;		
		} else {
			vecPos = this.GetComponent<Transform>().localPosition;	
			rectCanvas = new Rect(0, 0, 6.6f, 15.0f);
		}
		
	} //void Awake () {
	  

	void Start () {
	
	} //void Start () {
	

	void Update () {

		switch(eState) {
		case E_ACT_STATE.WAIT: //////////////////////////////////////////////////////
			break;
			
		case E_ACT_STATE.ACT_IN: /////////////////////////////////////////////////////
			// For example, with fAnimTime 0.5 and a start moved to 10.2 by a 0.2 delay, time 10.45
			// gives 0.5. Before 10.2 the value is negative and the frame is skipped, which keeps
			// the starting pose.
			float fTimeIn = (Time.time - fAnimStartTime) / fAnimTime;
			
			if (fTimeIn < 0) break;
			if (1f <= fTimeIn) {
				eState = E_ACT_STATE.PLAY;
				fTimeIn = 1f;
			} //if (1f <= fTime) {	
			
			_updateAct(fTimeIn);
			break;
					
		case E_ACT_STATE.PLAY: //////////////////////////////////////////////////////
			break;
		
		case E_ACT_STATE.ACT_OUT: ////////////////////////////////////////////////////
			// Counts down from 1. With fAnimTime 0.5, 0.1 s into the animation gives 0.8. Values
			// above 1 mean the out delay has not passed yet.
			float fTimeOut = (fAnimTime - (Time.time - fAnimStartTime)) / fAnimTime;
			if (1f < fTimeOut) break;
			
			if (fTimeOut <= 0f) {
				eState = E_ACT_STATE.WAIT;
				// Deactivating stops Update, so the object stays in WAIT until startActIn or draw
				// activates it again.
				this.gameObject.SetActive(false);
				fTimeOut = 0f;
			} //if (fTime < 0f) 
			
			_updateAct(fTimeOut);
			break;
		} //switch(eState) {
		
		
		
	} //void Update () {
	
	
	void OnDestroy () {
		
	} //void OnDestroy () {
	
	
	void _updateAct(float fValue) {
		float fFinValue;
		E_ANIM_TYPE eAnimType;
		E_ANIM_MOVE_DIR eAnimMoveDir;
		E_INTER_TYPE eInterType;
		// eActType picks which settings apply, so callers set it before calling this method.
		if (eActType == E_ACT_TYPE.IN) {
			eAnimType 	= eAnimType_in;
			eAnimMoveDir= eAnimMoveDir_in;
			eInterType 	= eInterType_in;
		} else { 
			eAnimType 	= eAnimType_out;
			eAnimMoveDir= eAnimMoveDir_out;
			eInterType 	= eInterType_out;
		} //if (eActType == E_ACT_TYPE.IN) {
		
		// Slides invert progress: at 1 the object sits at vecPos, and at 0 it is fully displaced.
		// An in-slide therefore moves from off-position onto its rest place.
		if (eAnimType == E_ANIM_TYPE.MOVE || eAnimType == E_ANIM_TYPE.MOVE_FADE) {
			fFinValue = 1f - fValue;
		} else {
			fFinValue = fValue;
		} //if (eAnimType == E_ANIM_TYPE.MOVE) {

		RectTransform tRect = this.GetComponent<RectTransform>();
		if (eInterType == E_INTER_TYPE.BEZIERS) {
			float fParam;
			if (eActType == E_ACT_TYPE.IN) fParam = fInter_in;
			else fParam = fInter_out;
			
			// Reshapes progress through MC_Math.getBezPoint, with fInter_in or fInter_out as the
			// middle argument between 0 and 1.
			fFinValue = MC_Math.getBezPoint(0f, fParam, 1f, fFinValue);
		} //if (eInterType == E_INTER_TYPE.BEZIERS) {
		
		switch(eAnimType) {
		case E_ANIM_TYPE.ZOOM :
		case E_ANIM_TYPE.ZOOM_FADE :
			if (null != tRect) {
				tRect.localScale = MC_Master.setVector(fFinValue, fFinValue, 1f);
			} else {
				this.transform.localScale = MC_Master.setVector(fFinValue, fFinValue, 1f);
			}
			
			if (null != this.GetComponent<RectTransform>())
				tRect.anchoredPosition = vecPos;
			else 
				this.transform.localPosition = vecPos;
			
			// ZOOM_FADE, like FADE and MOVE_FADE, needs a CanvasGroup on the object for its alpha.
			if (eAnimType == E_ANIM_TYPE.ZOOM_FADE) {
				this.GetComponent<CanvasGroup>().alpha = fFinValue;
				if (null != this.GetComponent<RectTransform>())
					tRect.anchoredPosition = vecPos;
				else 
					this.transform.localPosition = vecPos;
			}
			break;
			
		case E_ANIM_TYPE.FADE :
			this.GetComponent<CanvasGroup>().alpha = fFinValue;
			
			if (null != this.GetComponent<RectTransform>())
				tRect.anchoredPosition = vecPos;
			else 
				this.transform.localPosition = vecPos;
			
			break;
			
		case E_ANIM_TYPE.MOVE :		
			// A full-canvas slide: with canvas height 1920 and progress 0.25, fFinValue is 0.75,
			// so UP places the object 1440 above its rest position.
			float fDistanceX = rectCanvas.width * fFinValue;
			float fDistanceY = rectCanvas.height * fFinValue;
			
			if (null != tRect) {
				if (eAnimMoveDir == E_ANIM_MOVE_DIR.UP) {
					tRect.anchoredPosition = vecPos + MC_Master.setVector(0f, fDistanceY, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.DOWN) {
					tRect.anchoredPosition = vecPos + MC_Master.setVector(0f, -fDistanceY, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.LEFT) {
					tRect.anchoredPosition = vecPos + MC_Master.setVector(-fDistanceX, 0f, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.RIGHT) {
					tRect.anchoredPosition = vecPos + MC_Master.setVector(fDistanceX, 0f, 0f);
				} else {
				} //if (eAnimMoveDir == E_ANIM_MOVE_DIR.UP) {
			} else { 
				if (eAnimMoveDir == E_ANIM_MOVE_DIR.UP) {
					this.transform.localPosition = vecPos + MC_Master.setVector(0f, fDistanceY, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.DOWN) {
					this.transform.localPosition = vecPos + MC_Master.setVector(0f, -fDistanceY, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.LEFT) {
					this.transform.localPosition = vecPos + MC_Master.setVector(-fDistanceY, 0f, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.RIGHT) {
					this.transform.localPosition = vecPos + MC_Master.setVector(fDistanceY, 0f, 0f);
				} else {
				} //if (eAnimMoveDir == E_ANIM_MOVE_DIR.UP) {
			} //if (this.GetComponent<RectTransform>() != null) {
			
			
			
			break;
			
		case E_ANIM_TYPE.MOVE_FADE :
			// Slides only a quarter of the canvas while fading, so alpha rises as the offset
			// shrinks.
			float fDistanceX2 = (rectCanvas.width / 4f) * fFinValue;
			float fDistanceY2 = (rectCanvas.height / 4f) * fFinValue;
			
			if (null != tRect) {
				if (eAnimMoveDir == E_ANIM_MOVE_DIR.UP) {
					tRect.anchoredPosition = vecPos + MC_Master.setVector(0f, fDistanceY2, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.DOWN) {
					tRect.anchoredPosition = vecPos + MC_Master.setVector(0f, -fDistanceY2, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.LEFT) {
					tRect.anchoredPosition = vecPos + MC_Master.setVector(-fDistanceX2, 0f, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.RIGHT) {
					tRect.anchoredPosition = vecPos + MC_Master.setVector(fDistanceX2, 0f, 0f);
				} else {
				} //if (eAnimMoveDir == E_ANIM_MOVE_DIR.UP) {
			} else { 
				if (eAnimMoveDir == E_ANIM_MOVE_DIR.UP) {
					this.transform.localPosition = vecPos + MC_Master.setVector(0f, fDistanceY2, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.DOWN) {
					this.transform.localPosition = vecPos + MC_Master.setVector(0f, -fDistanceY2, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.LEFT) {
					this.transform.localPosition = vecPos + MC_Master.setVector(-fDistanceX2, 0f, 0f);
				} else if (eAnimMoveDir == E_ANIM_MOVE_DIR.RIGHT) {
					this.transform.localPosition = vecPos + MC_Master.setVector(fDistanceX2, 0f, 0f);
				} else {
				} //if (eAnimMoveDir == E_ANIM_MOVE_DIR.UP) {
			} //if (this.GetComponent<RectTransform>() != null) {
			
			
			if (eAnimType == E_ANIM_TYPE.MOVE_FADE) {
				this.GetComponent<CanvasGroup>().alpha = 1f - fFinValue;
			}
			
			break;
			
		} //switch(eAnimType)
	} //void _updateAct(float fValue) {
	
	
	
	public bool startActIn() {
		if (eState != E_ACT_STATE.WAIT) return false;
		
		// The delay pushes the start time into the future, so Update sees negative progress until
		// it passes.
		fAnimStartTime = Time.time + fDilayTime_in;
		eActType = E_ACT_TYPE.IN;
		eState = E_ACT_STATE.ACT_IN;
		
		// Applies the starting pose before activating, so the object does not appear at its rest
		// pose for a frame.
		_updateAct(0f);
		this.gameObject.SetActive(true);
		
		return true;
	} //public bool startActIn() {
	
	
	public bool startActOut() {
		// Returns false unless the in-animation has finished or draw was called.
		if (eState != E_ACT_STATE.PLAY) return false;	
		
		fAnimStartTime = Time.time + fDilayTime_out;
		eActType = E_ACT_TYPE.OUT;
		eState = E_ACT_STATE.ACT_OUT;
		return true;
	} //public bool startActOut() {
	

	public void setup(
		float 				fAnimTime, 
		E_ANIM_TYPE 		eAnimType,
		E_INTER_TYPE 		eInterType 		= E_INTER_TYPE.LINEAR,
		float 				fDilay 			= 0f,
		float 				fInter 			= 0.2f,
		E_ANIM_MOVE_DIR 	eMoveDir 		= E_ANIM_MOVE_DIR.UP
	) {
		// The out side reuses type, direction and interpolation, and mirrors the numbers. With
		// fDilay 0 and fInter 0.2, the out delay becomes 1 and the out parameter 0.8.
		setup(fAnimTime, eAnimType, eMoveDir, eInterType, fDilay, fInter, eAnimType, eMoveDir, eInterType, 1f - fDilay, 1f - fInter);
	} //public void setup(
	  
	public void setup(
		float 				fAnimTime, 
		E_ANIM_TYPE 		eAnimTypeIn,
		E_ANIM_MOVE_DIR 	eMoveDirIn,
		E_INTER_TYPE 		eInterTypeIn,
		float 				fDilayTime_in,
		float 				fInterIn,
		   
		E_ANIM_TYPE 		eAnimTypeOut,
		E_ANIM_MOVE_DIR 	eMoveDirOut,
		E_INTER_TYPE 		eInterTypeOut,
		float 				fDilayTime_out,
		float 				fInterOut
	) {
		this.fAnimTime 		= fAnimTime;
			
		this.eAnimType_in 	= eAnimTypeIn;
		this.eAnimMoveDir_in = eMoveDirIn;
		this.eInterType_in 	 = eInterTypeIn;
		this.fDilayTime_in 	 = fDilayTime_in;
		this.fInter_in 		 = fInterIn;
		
		this.eAnimType_out 	 = eAnimTypeOut;
		this.eAnimMoveDir_out= eMoveDirOut;
		this.eInterType_out  = eInterTypeOut;
		this.fDilayTime_out  = fDilayTime_out;
		this.fInter_out 	 = fInterOut;
	} //public void setup(
	
	
	public E_ACT_TYPE getActType() {
		return eActType;
	} //public E_ACT_TYPE getActType() {
	
	public E_ACT_STATE getState() {
		return eState;
	} 
	

	public bool isDrawAnim() {
		if (E_ACT_STATE.ACT_IN == eState || E_ACT_STATE.ACT_OUT == eState) {
			return true;
		} else {
			return false;
		} //if (E_ACT_STATE.ACT_IN == eState || E_ACT_STATE.ACT_OUT == eState) {
	} //public bool isDrawAnim() {
	  
	  
	public void draw() {
		// Applies the end pose with whatever eActType is current, then forces full alpha only when
		// a CanvasGroup exists.
		_updateAct(1f);
		this.gameObject.SetActive(true);	
		if (this.GetComponent<CanvasGroup>()) {
			this.GetComponent<CanvasGroup>().alpha = 1f;
		}
		  
		// PLAY lets a later startActOut run.
		eState 	 = E_ACT_STATE.PLAY;
		eActType = E_ACT_TYPE.IN;
	} //public void draw() {
	
	
	public void hide() {
		eState 	  = E_ACT_STATE.WAIT;
		eActType  = E_ACT_TYPE.OUT;
		// Applies the hidden pose with the out settings but leaves the object active.
		_updateAct(0f);
	} //public void hide() {
	
	public void setBasePos(Vector3 vecPos) {
		this.vecPos = vecPos;
	} //public void setBasePos(Vector3 vecPos) {

} //public class MC_DrawStyle : MonoBehaviour {
