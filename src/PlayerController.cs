/*
 * Moves the player's avatar from board square to board square with iTween tweens, picking the
 * motion, its sound and its animation from AvatarMovePattern. Move sets IsMove and starts one of
 * four motions. Each motion ends in SetBoard, which iTween calls by message on this object when
 * the final tween completes. SetBoard parents the avatar to the target board, snaps it to the
 * resting offset and clears IsMove. The avatar child and its Animator are looked up lazily through
 * checkAvatar, so IsAnimation reports false until PlayAnimation has found them at least once.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : AvatarController {

	/// <summary>
	/// PlayAnimation uses these values as Animator bool parameter names, so each one must match a
	/// parameter on the avatar's Animator controller.
	/// </summary>
	public struct AvatarAnimation
	{
		public const string JumpLarge = "JumpLarge";// 大ジャンプ
		public const string JumpShort = "JumpShort";// 小ジャンプ
		public const string Damage = "Damage";// バトルダメージ
		public const string Start = "QuestStart";// スタート
		public const string Goal = "QuestGoal";// ゴール
		public const string Skate = "Skate";// 加速マス
		public const string Stand = "AvatarStand";// 待機アニメーション
		public const string Reverse = "Reverse";// 加速マス(スタート位置に来た時)
	}

	/// <summary>
	/// アバター移動形態
	/// </summary>
	public enum MovePattern
	{
		/// <summary>通常</summary>
		Normal = 0,
		/// <summary>加速</summary>
		Increase = 1,
		/// <summary>大ジャンプ</summary>
		Jump = 2,
		/// <summary>ワープ</summary>
		Warp = 3,
	}

	/// <summary>
	/// AddAvatarY and AddAvatarZ are the avatar's resting offset from a board's position, used by
	/// SetBoard and by every motion's end point. AddMoveY and AddJumpY raise the midpoint of the
	/// normal and large-jump arcs.
	/// </summary>
	private	const	float	AddAvatarY	    = 1.5f;
	private const   float   AddMoveY        = 1f;
	private const   float   AddJumpY        = 2.5f;
	private const   float   AddAvatarZ      = -0.8f;
	private const	string	AvatarAnimatorBaseLayer	= "Base Motion";

	public BoardComponent StayBoard { get; private set; }

	private GameObject              avatar;
	private Animator                avatarAnimator;
	private int                     avatarStandAnimationNameHash;
	private float                   cameraDefaultX;

	public	string		PlayAnimationName {
		get {
			var animationState = avatar.animation;

			var  weight = -1f;
			var name = string.Empty;

			// Weight starts at -1, so even an enabled state with weight 0 can win. If no state is
			// enabled, the result is the empty string.
			foreach(AnimationState aniState in animationState) {
				if(aniState.enabled && aniState.weight > weight) {
					name = aniState.name;
					weight = aniState.weight;
				}
			}
			
			return name;
		}
	}
	
	/// <summary>
	/// True from an accepted Move until SetBoard or an early exit in move or moveJump.
	/// QuestCameraController only follows the player while this is true.
	/// </summary>
	public bool		IsMove { get; private set; }
	public bool		IsReverse { get; set; }

	public BoardComponent MoveUpBoard { get; private set; }

	public BoardComponent MoveDownBoard { get; private set; }

	/// <summary>
	/// アニメーション中かどうか
	/// </summary>
	public bool		IsAnimation {
		// Only layer 0 is checked, against the layer-qualified hash built in Awake.
		get {
			// アバターとアニメーション情報が取得できていなかったら抜ける。
			if(avatar == null || avatarAnimator == null) return false;
			
			// 待機アニメーション中または終了していたら抜ける。
			var stateInfo = avatarAnimator.GetCurrentAnimatorStateInfo(0);

			// Idle counts as not animating, and so does any state whose normalized time has
			// reached one, the end of its clip.
			if(stateInfo.nameHash == avatarStandAnimationNameHash ||
			   1f <= stateInfo.normalizedTime) {
				return false;
			}

			return true;
		}
	}

	private void Awake()
	{
		StayBoard = null;
		IsMove = false;
		IsReverse = false;
		MoveUpBoard = null;
		MoveDownBoard = null;
		// Needs a main camera to exist when Awake runs.
		cameraDefaultX = Camera.main.transform.position.x;
		AvatarMovePattern = MovePattern.Normal;
		// The hash covers the layer name plus the state name, in the same form as the nameHash
		// that IsAnimation compares it with.
		avatarStandAnimationNameHash = Animator.StringToHash(AvatarAnimatorBaseLayer + ".AvatarStand");
	}

	protected void Start()
	{
	}

	public MovePattern AvatarMovePattern { get; set; }

	public QuestSoundController.SoundResource AvatarMoveSound {
		get { return convertAvatartMoveSound(AvatarMovePattern); }
	}

	/// <summary>
	/// Normal and any value outside the enum both fall back to JumpSound.
	/// </summary>
	private QuestSoundController.SoundResource convertAvatartMoveSound(MovePattern movePattern)
	{
		switch(movePattern) {
		case MovePattern.Increase:
			return QuestSoundController.SoundResource.IncreaseSound;

		case MovePattern.Jump:
			return QuestSoundController.SoundResource.LargeJumpSound;

		case MovePattern.Normal:
			return QuestSoundController.SoundResource.JumpSound;

		case MovePattern.Warp:
			return QuestSoundController.SoundResource.WarpSound;
				
		default:
			return QuestSoundController.SoundResource.JumpSound;
		}
	}
		
	/// <summary>
	/// 移動
	/// </summary>
	/// <param name='moveToBoard'>
	/// Move to board.
	/// </param>
	public void Move(BoardComponent moveToBoard)
	{
		// A null target is ignored: IsMove and IsReverse keep their previous values.
		if(moveToBoard != null) {
			IsMove		= true;
			IsReverse	= false;
			// Only the Normal motion runs as a coroutine, so its tween begins one frame later. The
			// other motions start their tweens during this call.
			switch (AvatarMovePattern) {
			case MovePattern.Normal :
				// 通常のジャンプ移動
				StartCoroutine(move(moveToBoard));
				break;
			case MovePattern.Jump :
				// ジャンプ移動
				moveJump(moveToBoard);
				break;
			case MovePattern.Warp :
				// ワープ
				moveWarp(moveToBoard);
				break;
			case MovePattern.Increase :
				// 加速マス
				moveIncrease(moveToBoard);
				break;
			}
		}
	}

	private IEnumerator move(BoardComponent moveToBoard)
	{
		// Waits one frame before reading the avatar's position.
		yield return null;
		
		float		fromX	= transform.position.x;
		float		fromY	= transform.position.y;
		float		fromZ	= transform.position.z;
		float		toX		= moveToBoard.transform.position.x;
		float		toY		= moveToBoard.transform.position.y;
        // When no move is needed, SetBoard will never be called, so IsMove must be cleared here or
        // it would stay true.
        if (toX == fromX && toY == fromY) {
            // あまりに差がない場合は、移動処理行わない
            IsMove = false;
            yield break;
		}
		toY				+= AddAvatarY;
		float		toZ		= moveToBoard.transform.position.z + AddAvatarZ;
        // パスを指定してなめらかな移動を行う
        Vector3[]   movePath    = new Vector3[3];
        movePath[0].Set(fromX, fromY, fromZ);
        if (toY - fromY > 0) {
            // Both branches give the average of the two heights plus AddMoveY. Example: from (0,
            // 0) to a board at (2, 1), toY becomes 2.5, so the midpoint is (1, 2.25) and the end
            // is (2, 2.5).
            movePath[1].Set(toX - (toX - fromX) / 2, toY - (toY - fromY) / 2 + AddMoveY, toZ);
        } else {
            movePath[1].Set(toX - (toX - fromX) / 2, fromY - (fromY - toY) / 2 + AddMoveY, toZ);
        }
        movePath[2].Set(toX, toY, toZ);

        PlayAnimation(AvatarAnimation.JumpShort);
        iTween.MoveTo(gameObject, iTween.Hash("time", 0.5f, "delay", 0f, "path", movePath,
                                              "oncomplete", "SetBoard", "oncompleteparams", moveToBoard, "easetype", iTween.EaseType.easeOutSine));
    }
		
	private void moveJump(BoardComponent moveToBoard)
	{
		float 	fromX 		= transform.position.x;
		float 	fromY 		= transform.position.y;
		float	fromZ		= transform.position.z;
		float 	toX 		= moveToBoard.transform.position.x;
		float 	toY 		= moveToBoard.transform.position.y;
		if(toX == fromX && toY == fromY) {
			// 現在マスと次のマスが一緒だったら移動処理をいれない
			IsMove = false;
			return;
		}
		toY 			+= AddAvatarY;
		float	toZ		= moveToBoard.transform.position.z + AddAvatarZ;

        Vector3[] movePath = new Vector3[3];
        movePath[0].Set(fromX, fromY, fromZ);
        if (toY - fromY > 0) {
            // Same midpoint rule as move, but lifted by AddJumpY for a higher arc.
            movePath[1].Set(toX - (toX - fromX) / 2, toY - (toY - fromY) / 2 + AddJumpY, toZ);
        } else {
            movePath[1].Set(toX - (toX - fromX) / 2, fromY - (fromY - toY) / 2 + AddJumpY, toZ);
        }
        movePath[2].Set(toX, toY, toZ);

        // After landing, the avatar dips 0.3 below its resting height and returns. The board dips
        // 0.32 at the same moment, which gives the landing an impact.
        Vector3[] rotatePath = new Vector3[3];
        rotatePath[0].Set(toX, toY, toZ);
        rotatePath[1].Set(toX, toY - 0.3f, toZ);
        rotatePath[2].Set(toX, toY, toZ);

        Vector3[] boardPath = new Vector3[3];
        boardPath[0].Set(moveToBoard.transform.position.x, moveToBoard.transform.position.y, moveToBoard.transform.position.z);
        boardPath[1].Set(moveToBoard.transform.position.x, moveToBoard.transform.position.y - 0.32f, moveToBoard.transform.position.z);
        boardPath[2].Set(moveToBoard.transform.position.x, moveToBoard.transform.position.y, moveToBoard.transform.position.z);

		// Timeline: a 0.4 s arc, then a 0.1 s dip starting at 0.4 s. Only the dip's completion
		// calls SetBoard, about 0.5 s after the call.
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.4f, "delay", 0f, "path", movePath, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("time", 0.1f, "delay", 0.4f, "path", rotatePath,
                                              "oncomplete", "SetBoard", "oncompleteparams", moveToBoard, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(moveToBoard.gameObject, iTween.Hash("time", 0.12f, "delay", 0.4f, "path", boardPath, "easetype", iTween.EaseType.linear));

		PlayAnimation(AvatarAnimation.JumpLarge);
	}

	private void moveIncrease(BoardComponent moveToBoard)
	{
		// Unlike the jump motions, there is no same-square check: the avatar slides in a straight
		// line to the resting point over 0.3 s, then SetBoard runs.
		iTween.MoveTo(gameObject, iTween.Hash("x", moveToBoard.transform.position.x,
		                                      "y", moveToBoard.transform.position.y + AddAvatarY,
		                                      "z", moveToBoard.transform.position.z + AddAvatarZ,
		                                      "time", 0.3f, "delay", 0f,
		                                      "oncomplete", "SetBoard", "oncompleteparams", moveToBoard, "easetype", iTween.EaseType.linear));

		PlayAnimation(AvatarAnimation.Skate);
	}

	private void moveWarp(BoardComponent moveToBoard)
	{
		if(moveToBoard == null) {
			Log4u.Log("ワープ移動: 移動先がありません。", LogErrorLevel.ERROR);
			return;
		}
		
		float 	fromX 		= transform.position.x;
		float 	fromY 		= transform.position.y;
		float	fromZ		= transform.position.z;
		float 	toX 		= moveToBoard.transform.position.x;
		float 	toY 		= moveToBoard.transform.position.y;
		float	toZ			= moveToBoard.transform.position.z + AddAvatarZ;

		// Warp timeline: rise 20 units (0 to 0.5 s), travel horizontally at that height (0.5 to 5
		// s), then drop to the board's raw height (5 to 5.5 s). No animation is played.
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.5f, "delay", 0f,
		                                      "position", new Vector3(fromX, fromY + 20, fromZ), "easetype", iTween.EaseType.easeInCubic));
		iTween.MoveTo(gameObject, iTween.Hash("time", 4.5f, "delay", 0.5f,
		                                      "position", new Vector3(toX, fromY + 20, toZ), "easetype", iTween.EaseType.easeOutCubic));
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.5f, "delay", 5f, "position", new Vector3(toX, toY, toZ), "easetype", iTween.EaseType.easeInCubic));

		Vector3[]	toBoardPath		= new Vector3[2];
		// From 5.5 s the board rises 0.6 back to its position while the avatar settles from 1.8 to
		// 1.2 above it. SetBoard then snaps the avatar to the 1.5 resting offset, about 5.85 s
		// after the call.
		toBoardPath[0].Set(moveToBoard.transform.position.x, moveToBoard.transform.position.y - 0.6f, moveToBoard.transform.position.z);
		toBoardPath[1].Set(moveToBoard.transform.position.x, moveToBoard.transform.position.y, moveToBoard.transform.position.z);
		iTween.MoveTo(moveToBoard.gameObject, iTween.Hash("time", 0.35f, "delay", 5.5f, "path", toBoardPath, "easetype", iTween.EaseType.easeOutCubic));

		Vector3[]	movePath		= new Vector3[2];
		movePath[0].Set(toX, toY + 1.8f, toZ);
		movePath[1].Set(toX, toY + 1.2f, toZ);
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.35f, "delay", 5.5f, "path", movePath, "easetype", iTween.EaseType.easeOutCubic,
		                                      "oncomplete", "SetBoard", "oncompleteparams", moveToBoard));
	}

	/// <summary>
	/// アバターモデル完了状態チェック
	/// </summary>
	public IEnumerator WaitAvatarReady()
	{
        // Finishes only after the coroutine started from checkChange has run to completion.
        yield return StartCoroutine(checkChange(Vector3.zero, false));
	}
	
	/// <summary>
	/// SetBoard 現在地位置
	/// </summary>
	/// <param name='boardComponent'>
	/// Board component.
	/// </param>
	public void 	SetBoard(BoardComponent boardComponent)
	{
		StayBoard 	= boardComponent;
		// Parenting comes before the position is set, and the position is written in world space.
		// The avatar then follows the board's own tweens, such as the landing dip.
		transform.parent	= boardComponent.transform;
		transform.position	= new Vector3(boardComponent.transform.position.x,
		                                  boardComponent.transform.position.y + AddAvatarY,
		                                  boardComponent.transform.position.z + AddAvatarZ);
		// Cleared last, after the final position is in place; clearing it stops the camera from
		// following.
		IsMove	= false;
	}

	public void PlayAnimation(string animationName)
	{
	
		if(!string.IsNullOrEmpty(animationName)
		   && checkAvatar())
		{
			// Here the parameter is only ever set to true.
			avatarAnimator.SetBool(animationName, true);
		}
	}

	private bool checkAvatar()
	{
		// A failed lookup is not cached, so the search is repeated on each call until the avatar
		// and Animator are found.
		if(avatar == null) {
			avatar = this.gameObject.SearchChild("Avatar");
		}
		if(avatar != null && avatarAnimator == null) {
			avatarAnimator = avatar.GetComponentInChildren<Animator>();
		}
		return avatar != null && avatarAnimator != null;
	}

	public void SetMoveUpBoard(BoardComponent boardComponent)
	{
		MoveUpBoard = boardComponent;
	}

	public void SetMoveDownBoard(BoardComponent boardComponent)
	{
		MoveDownBoard = boardComponent;
	}
}
