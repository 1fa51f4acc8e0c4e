/*
 * Makes the quest camera follow the player horizontally and moves two background layers for
 * parallax. It also shakes the camera and pans it across the map for a preview. Update follows
 * only after Init has set the player and IsChasePlayer, and only while the player reports IsMove.
 * Pans started through moveCamera run one at a time: isMove marks the running pan and moveCount
 * also counts queued ones, so IsMove stays true while any pan is waiting or running.
 */
using UnityEngine;
using System.Collections;

public class QuestCameraController : ArcMonoBehaviour {

	/// <summary>
	/// The camera sits 3.5 units to the right of the player. The backgrounds are placed at the
	/// player's x divided by their factor.
	/// </summary>
	private const	float	CameraAddX	= 3.5f;
	private const	float	ChaseBackgroundNearX	= 3.0f;
	private const	float	ChaseBackgroundFarX		= 1.5f;

	private const	float	AddPreviewMapCameraX	= 0.25f;

	private	PlayerController	player;

	private	GameObject			backgroundNear;
	private	GameObject			backgroundFar;

	private bool				isSetPosition;
	private	Vector3				originalPosition;

	private bool				isPreviewMap;
	private	bool				isMoveCancel;

	private bool				isMove;
	private	int 				moveCount;

	/// <summary>
	/// プレイヤーの位置にカメラ位置を合わせるかどうか
	/// </summary>
	public bool			IsChasePlayer { get; set; }

	/// <summary>
	/// 移動中がどうか
	/// </summary>
	public bool 		IsMove { get { return isMove || 0 < moveCount; } }

	private void Awake()
	{
		IsChasePlayer	= false;
	}

	private void Update()
	{
		// Following happens only while the player is moving, so the camera holds still between
		// moves.
		if(IsChasePlayer && player != null && player.IsMove) {
	
			setCameraPosition();
			chaseBackground(backgroundNear, ChaseBackgroundNearX);
			chaseBackground(backgroundFar, ChaseBackgroundFarX);
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="player">Player.</param>
	public void Init(PlayerController player, GameObject backgroundNear, GameObject backgroundFar)
	{
		this.player			= player;
		this.backgroundNear	= backgroundNear;
		this.backgroundFar	= backgroundFar;

		// Places everything once right away, before enabling following, so the first frame is
		// already aligned.
		setCameraPosition();
		chaseBackground(this.backgroundNear, ChaseBackgroundNearX);
		chaseBackground(this.backgroundFar, ChaseBackgroundFarX);
		
		IsChasePlayer = true;
	}

	private void backHome()
	{
		// Marks a pan as running for IsMove until onBackComplete clears it.
		isMove = true;

		var  pos       = transform.position;
		var  pathArray = new Vector3[2];
		pathArray[0].Set(pos.x, pos.y, pos.z);
		pathArray[1].Set(CameraAddX + player.transform.position.x, transform.position.y, transform.position.z);
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.75f, "path", pathArray,
		                                      "oncomplete", "onBackComplete", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutQuint));
	}

	private void onBackComplete()
	{
		setCameraPosition();
		isMove = false;
	}

	private	void	setCameraPosition()
	{
		transform.position	= new Vector3(CameraAddX + player.transform.position.x, transform.position.y, transform.position.z);
	}

	private	void	chaseBackground(GameObject chaseObject, float chaseX)
	{
		if(chaseObject != null) {
			// Example: with the player at x = 9, the near layer goes to x = 3 and the far layer to
			// x = 6, so the near layer scrolls less. A null layer is skipped.
			chaseObject.transform.position	= new Vector3(player.transform.position.x / chaseX,
			                                              chaseObject.transform.position.y, chaseObject.transform.position.z);
		}
	}

	public void ShakeCamera()
	{
		var  pos = transform.position;
		
		// Only the first shake in an overlapping series stores the position, so resetPos always
		// restores the pre-shake spot and not a mid-shake one.
		if(!isSetPosition) {
			originalPosition = pos;
		}
		isSetPosition = true;

		var  pathArray = new Vector3[4];
		pathArray[0].Set(pos.x, pos.y, pos.z);
		pathArray[1].Set(pos.x + 1, pos.y - 1, pos.z);
		pathArray[2].Set(pos.x - 1, pos.y + 0.5f, pos.z);
		pathArray[3].Set(pos.x, pos.y, pos.z);

		// The path swings ±1 around the current position over 0.25 s, and resetPos then snaps back
		// to the stored position.
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.25f, "path", pathArray,
		                                      "oncomplete", "resetPos", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutElastic));
	}

	private void resetPos()
	{
		transform.position = originalPosition;
		isSetPosition = false;
	}

	public void PreviewMap(float startX, float goalX)
	{
		// Snaps to the start, then pans toward goalX at 0.25 units per frame.
		transform.position = new Vector3(startX, transform.position.y, transform.position.z);

		isPreviewMap = true;
		StartCoroutine(previewMap(startX, goalX));
	}

	public void StopPreviewMap()
	{
		isPreviewMap = false;
		// This ends a pan that is already running at its next loop check.
		isMoveCancel = true;
	}

	private IEnumerator previewMap(float startX, float goalX)
	{
		yield return StartCoroutine(moveCamera(goalX, AddPreviewMapCameraX));
		isMoveCancel 	= true;
	}

	private IEnumerator moveCamera(float toX, float movementX)
	{
		// The count goes up before waiting, so IsMove already reports true while this pan is
		// queued behind another.
		moveCount++;
		
		while(isMove) {
			yield return null;
		}
		isMove   		= true;
		// The cancel flag is reset when a pan starts, so a StopPreviewMap that arrives while the
		// pan is still queued has no effect on it.
		isMoveCancel	= false;

		while(!isMoveCancel && transform.position.x != toX) {
			yield return null;
			
			Vector3 	pos;
			if(transform.position.x < toX) {
				// Each step is clamped to toX so the exact comparison can end the loop. Example:
				// from 0 toward 0.6 at 0.25 per frame, x goes 0.25, 0.5, then 0.6.
				if(transform.position.x + movementX > toX) {
					pos = new Vector3(toX, transform.position.y, transform.position.z);
				} else {
					pos = new Vector3(transform.position.x + movementX, transform.position.y, transform.position.z);
				}
			} else {
				if(transform.position.x - movementX < toX) {
					pos = new Vector3(toX, transform.position.y, transform.position.z);
				} else {
					pos = new Vector3(transform.position.x - movementX, transform.position.y, transform.position.z);
				}
			}
			transform.position	= pos;
		}

		moveCount--;
		isMove = false;
	}
}
