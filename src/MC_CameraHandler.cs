/*
 * Pans and zooms an orthographic camera from touch or mouse input and shows or hides four arrow
 * objects to match where the camera sits. Update sends each frame to HandleTouch or HandleMouse.
 * These call PanCamera and ZoomCamera, which add the frame time to DragTime, and Update turns
 * DragTime into isDrag. PanCamera first clamps the position to the elastic range. It then applies
 * the rule picked by isLock, isFirst, isRightUp and isLeftUp, and finally calls SetArrow. A press
 * must record lastPanPosition before any move is measured from it.
 */
using UnityEngine;


public class MC_CameraHandler : MonoBehaviour {

	public enum E_QUEST_OPEN {
		Default,			//타운, 스테이지
		Horizontal,				//오픈 퀘스트(가로)
		Right,			//mpq 세로,가로모두
		All
	};		

	// ---------------------------------------------------------
	private static Vector3 zero = Vector3.zero;
	private static readonly float PanSpeed = 5f;
	private static readonly float ZoomSpeedTouch = 0.1f;
	private static readonly float ZoomSpeedMouse = 0.5f;
	
	/// <summary>
	/// Static and not readonly: every pan rewrites it to 0..1 when isFirst is set and to 0..6
	/// otherwise. The value is shared by all instances and is also read by SetArrow.
	/// </summary>
	private static float[] BoundsX = new float[]{0f, 6f};
	private static readonly float[] BoundsY = new float[]{0f, 9f};
	
	/// <summary>
	/// Lets the camera overshoot the bounds by 0.3 on each side before the mode rules in PanCamera
	/// pull it back.
	/// </summary>
	private static readonly float[] ElasticX = new float[]{-0.3f, 6.3f};
	private static readonly float[] ElasticY = new float[]{-0.3f, 9.3f};
	
	/// <summary>
	/// Range for the camera's orthographicSize. A smaller size shows less of the scene.
	/// </summary>
	private static readonly float[] ZoomBounds = new float[]{4.0f, 6.0f};
	
	public E_QUEST_OPEN eQuestOpen = E_QUEST_OPEN.Default;
	public bool isEnabled = false;
	public bool isLock = false;
	public bool isFirst = false;
	public bool isRightUp = false;
	public bool isLeftUp = false;
	public bool isDrag = false;

	/// <summary>
	/// Seconds spent panning or zooming since the last release. Once it reaches DragSensitivity
	/// (0.2 by default), isDrag turns true.
	/// </summary>
	private float DragTime = 0;

	public GameObject UpObj 		= null;
	public GameObject DownObj 		= null;
	public GameObject LeftObj 		= null;
	public GameObject RightObj 		= null;

	// ---------------------------------------------------------

	public float DragSensitivity = 0.2f;

	private Camera cam;

	private Vector3 lastPanPosition;
	private int panFingerId; // Touch mode only
	
	private bool wasZoomingLastFrame; // Touch mode only
	private Vector2[] lastZoomPositions; // Touch mode only

	
	void Awake() {
		cam = GetComponent<Camera>();
	}

	void Update() {
		if (!isEnabled) {
			return;
		} //if (!isEnabled) {

		// Touch devices use HandleTouch, except in WebGL builds, which always use the mouse path.
		if (Input.touchSupported && Application.platform != RuntimePlatform.WebGLPlayer) {
			HandleTouch();
		}else {
			HandleMouse();
		}//if (Input.touchSupported && Application.platform != RuntimePlatform.WebGLPlayer) {

		if (DragTime >= DragSensitivity) {
			isDrag = true;
		}else {
			isDrag = false;
		} //if (DragTime >= DragSensitivity) {

	} //void Update() {


	void HandleTouch() {
		switch (Input.touchCount) {

		case 1: // Panning
			wasZoomingLastFrame = false;

			// If the touch began, capture its position and its finger ID.
			// Otherwise, if the finger ID of the touch doesn't match, skip it.
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began) {
				lastPanPosition = touch.position;
				panFingerId = touch.fingerId;
			} else if (touch.fingerId == panFingerId && touch.phase == TouchPhase.Moved) {
				PanCamera(touch.position);
			} else if(touch.phase == TouchPhase.Ended) {
				// Lifting the finger resets the drag timer. A move from a different finger than
				// the one that began is ignored.
				DragTime = 0;
			} 
			break;

		case 2: // Zooming
			Vector2[] newPositions = new Vector2[]{Input.GetTouch(0).position, Input.GetTouch(1).position};
			// On the first two-finger frame, only the positions are stored, so the zoom always
			// compares two consecutive frames.
			if (!wasZoomingLastFrame) {
				lastZoomPositions = newPositions;
				wasZoomingLastFrame = true;
			} else {
				// Zoom based on the distance between the new positions compared to the 
				// distance between the previous positions.
				float newDistance = Vector2.Distance(newPositions[0], newPositions[1]);
				float oldDistance = Vector2.Distance(lastZoomPositions[0], lastZoomPositions[1]);
				// Fingers spreading from 200 to 210 px give 10, and 10 × 0.1 shrinks
				// orthographicSize by 1, for example from 5 to 4.
				float offset = newDistance - oldDistance;
				
				ZoomCamera(offset, ZoomSpeedTouch);
				
				lastZoomPositions = newPositions;
			}
			break;

		// No touches or three or more end both the pinch and the drag timing.
		default: 
			wasZoomingLastFrame = false;
			DragTime = 0;
			break;
		} //switch(Input.touchCount) {
	} //void HandleTouch() {


	void HandleMouse() {
		if (Input.GetMouseButtonDown(0)) {
			lastPanPosition = Input.mousePosition;
		} else if (Input.GetMouseButton(0)) {
			PanCamera(Input.mousePosition);
		} else {
			// When no button is held, the drag timer is reset every frame.
			DragTime = 0;
		} //if (Input.GetMouseButtonDown(0)) {
		
		// One scroll step of 0.1 changes orthographicSize by 0.05. ZoomCamera ignores a value of
		// 0.
		float offset = Input.GetAxis("Mouse ScrollWheel");
		ZoomCamera(offset, ZoomSpeedMouse);
		
	} //void HandleMouse() {
	

	void PanCamera(Vector3 newPanPosition) {
		
		//타운 입구 카메라 커스텀 
		if (isFirst) {
			BoundsX = new float[]{0f, 1f};
		}else {
			BoundsX = new float[]{0f, 6f};
		}//if (isFirst) {


		DragTime += Time.deltaTime;
		Vector3 vPrePos = this.transform.position;

		// For a full-screen camera, a 100 px drag on a 1000 px wide screen gives 0.1 viewport.
		// Times PanSpeed 5, that moves the camera 0.5 world units against the drag.
		Vector3 offset = cam.ScreenToViewportPoint(lastPanPosition - newPanPosition);
		offset.z = -10f;
		
		Vector3 move = new Vector3(offset.x * PanSpeed, offset.y * PanSpeed, 0);
		transform.Translate(move, Space.Self);
		
		
		Vector3 pos = transform.position; 
		pos.x = Mathf.Clamp(transform.position.x ,ElasticX[0], ElasticX[1]);
		pos.y = Mathf.Clamp(transform.position.y ,ElasticY[0], ElasticY[1]);
		transform.position = pos;
		
		
		Vector3 vWantPos = pos;
		
		
		switch(eQuestOpen) {
		case E_QUEST_OPEN.Default : 
			break;
		case E_QUEST_OPEN.Horizontal :
			break;
		case E_QUEST_OPEN.Right : 
			break;
		case E_QUEST_OPEN.All :
			vWantPos.x = Mathf.Clamp(pos.x, BoundsX[0], BoundsX[1]);
			vWantPos.y = Mathf.Clamp(pos.y, BoundsY[0], BoundsY[1]);
			break;
		} //switch(eQuestOpen) {

		// Locked: the camera is pinned to the bounds origin whatever the input.
		if (isLock) {
			pos = new Vector3(BoundsX[0], BoundsY[0], -10);
		} else if (isFirst) {
			float fDevRatio = (float)Screen.height / (float)Screen.width;
			// Compares the height-to-width ratio with MC_Def.SCREEN_SIZE_ASPECT_MIN within a
			// tolerance. On a match, the camera snaps to the origin and returns early, which skips
			// the lastPanPosition update and SetArrow.
			if (Mathf.Abs(fDevRatio - MC_Def.SCREEN_SIZE_ASPECT_MIN) <= 0.000001f) {
				transform.position = new Vector3(BoundsX[0], BoundsY[0], -10);
				return;
			} else {
				pos.y = BoundsY[0];
				if (pos.x > BoundsX[1]) {
					pos.x = BoundsX[1];
				} //if (pos.x > BoundsX[1]) {
				if (pos.x < BoundsX[0]) {
					pos.x = BoundsX[0];
				} //if (pos.x < BoundsX[0]) {
			} //if (fDevRatio == MC_Def.SCREEN_SIZE_ASPECT_MIN) {
		} else if (!isLock && !isRightUp && !isLeftUp) {
			// No flags set: panning is horizontal only, along the bottom row, with x clamped to
			// BoundsX.
			pos.y = BoundsY[0];
			if (pos.x > BoundsX[1]) {
				pos.x = BoundsX[1];
			} //if (pos.x > BoundsX[1]) {
			if (pos.x < BoundsX[0]) {
				pos.x = BoundsX[0];
			} //if (pos.x < BoundsX[0]) {
		} else if (!isLock && isRightUp && !isLeftUp) {
			// With default bounds, vertical movement is kept only when x is past 5.5. Once y is
			// above the bottom, x is frozen at its previous value, so the camera climbs only along
			// the right edge.
			if (pos.x > BoundsX[1] - 0.5f ) {
			} else {
				pos.y = vPrePos.y;
			}
			if (pos.y > BoundsY[0]) {
				pos.x = vPrePos.x;
			}
		}
		
		// Stores the position the branches chose. The isLeftUp case keeps only the elastic clamp.
		transform.position = pos;
		lastPanPosition = newPanPosition;

		SetArrow();
	} //void PanCamera(Vector3 newPanPosition) {
	

	void ZoomCamera(float offset, float speed) {

		if (offset == 0) {
			return;
		} //if (offset == 0) {

		DragTime += Time.deltaTime;

		cam.orthographicSize = Mathf.Clamp(cam.orthographicSize - (offset * speed), ZoomBounds[0], ZoomBounds[1]);	
	} //void ZoomCamera(float offset, float speed) { 
	

	void SetArrow() {
		// All four arrows must be assigned, or nothing is updated.
		if (UpObj == null) {
			return;
		} //if (UpObj == null) {
		if (DownObj == null) {
			return;
		} //if (DownObj == null) {
		if (LeftObj == null) {
			return;
		} //if (LeftObj == null) {
		if (RightObj == null) {
			return;
		} //if (RightObj == null) {

		if (isFirst) {
			return;
		}//if (isFirst) {

		// The arrows are left as they are while the selected quest is an event quest or isFirst is
		// set.
		if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest) {
			return;
		} //if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest) {

		Vector3 pos = this.transform.position;

		switch(eQuestOpen) {
		// Default mode hides left, right and down, and leaves UpObj untouched.
		case E_QUEST_OPEN.Default : 
			LeftObj.SetActive(false);
			RightObj.SetActive(false);
			DownObj.SetActive(false);
			break;
		case E_QUEST_OPEN.Horizontal :
			if (pos.x <= BoundsX[0] ) {
				LeftObj.SetActive(false);
				RightObj.SetActive(true);
			} else if (pos.x > BoundsX[0] && pos.x < BoundsX[1]){
				LeftObj.SetActive(true);
				RightObj.SetActive(true);
			} else if (pos.x >= BoundsX[1]) {
				LeftObj.SetActive(true);
				RightObj.SetActive(false);
			} //if (pos.x < BoundsX[0] && pos.y < BoundsY[0] ) {

			DownObj.SetActive(false);
			UpObj.SetActive(false);
			break;
		case E_QUEST_OPEN.Right : 
			if (pos.x <= BoundsX[0] ) {
				LeftObj.SetActive(false);
				RightObj.SetActive(true);
			} else if (pos.x > BoundsX[0] && pos.x < BoundsX[1]){
				LeftObj.SetActive(true);
				RightObj.SetActive(true);
			} else if (pos.x >= BoundsX[1]) {
				LeftObj.SetActive(true);
				RightObj.SetActive(false);
			} //if (pos.x < BoundsX[0] && pos.y < BoundsY[0] ) {
		
			if (pos.y <= BoundsY[0] ) {
				DownObj.SetActive(false);
				UpObj.SetActive(true);
			} else if (pos.y > BoundsY[0] && pos.y < BoundsY[1]){
				DownObj.SetActive(true);
				UpObj.SetActive(true);
			} else if (pos.y >= BoundsY[1]) {
				DownObj.SetActive(true);
				UpObj.SetActive(false);
			}


			// Above the bottom row, horizontal arrows are hidden, matching PanCamera's rule that
			// freezes x off the bottom row.
			if (pos.y > BoundsY[0]) {
				LeftObj.SetActive(false);
				RightObj.SetActive(false);
			} //if (pos.y > BoundsY[0]) {

			// Up shows only when x equals BoundsX[1] exactly.
			if (pos.x != BoundsX[1] ) {
				UpObj.SetActive(false);
			}

			break;
		// Each axis is handled on its own: an arrow shows whenever the camera is not at that edge.
		case E_QUEST_OPEN.All : 
			if (pos.x <= BoundsX[0] ) {
				LeftObj.SetActive(false);
				RightObj.SetActive(true);
			} else if (pos.x > BoundsX[0] && pos.x < BoundsX[1]){
				LeftObj.SetActive(true);
				RightObj.SetActive(true);
			} else if (pos.x >= BoundsX[1]) {
				LeftObj.SetActive(true);
				RightObj.SetActive(false);
			} //if (pos.x < BoundsX[0] && pos.y < BoundsY[0] ) {	

			if (pos.y <= BoundsY[0] ) {
				DownObj.SetActive(false);
				UpObj.SetActive(true);
			} else if (pos.y > BoundsY[0] && pos.y < BoundsY[1]){
				DownObj.SetActive(true);
				UpObj.SetActive(true);
			} else if (pos.y >= BoundsY[1]) {
				DownObj.SetActive(true);
				UpObj.SetActive(false);
			} //if (pos.y < BoundsY[0] ) {
			break;
		} //switch(eQuestOpen) {


	}
}
