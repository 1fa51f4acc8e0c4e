/*
 * Shows a friend's avatar behind a short dark transition and lets other coroutines wait until the
 * avatar views are ready. showFriendAvatar starts OnCurtain, which triggers the shared
 * AvatarController's changing effect and, half a second later, runs a callback that builds the
 * friend avatar under this object's parent and sets isFriendCreate. WaitFriendAvatarReady polls
 * that flag before waiting on the controller's friend check.
 */
using UnityEngine;
using System.Collections;
using System;

using BrireFen.WebApi;

public class FriendAvatarController : ArcMonoBehaviour {

    public FriendComponent friendComponent;
    public BrireFen.WebApi.L_FRIEND lFriend;

    AvatarController avatarController;
    
    public bool IsAnimation = false;
    public bool IsAlwaysStandAnimation { get; set; }

    protected void Start() {
    }

    private bool isFriendCreate = false;

    public void OnEnable()
    {
        
    }
    public IEnumerator OnCurtain(Action callback)
    {
        if (avatarController == null)
        {
            // Cached after the first lookup; WaitAvatarReady and WaitFriendAvatarReady use the
            // field without looking it up, so OnCurtain or showFriendAvatar must run before them.
            avatarController = GameObject.Find("CommonRoot/CommonGameObject/InstantiateObjects/AvatarController").GetComponent<AvatarController>();
        }

        StartCoroutine(avatarController.NowChanging(true, () => { }));

        yield return new WaitForSeconds(0.5f);
        callback();
    }

    /// <summary>
    /// 再生が完了する前に解放されないように、完了まで待機する
    /// </summary>
    /// <returns></returns>
    public IEnumerator showFriendAvatar()
    {
        GameObject friendAvatarObject = null;
        if (avatarController == null)
        {
            avatarController = GameObject.Find("CommonRoot/CommonGameObject/InstantiateObjects/AvatarController").GetComponent<AvatarController>();
        }

		//暗転
		StartCoroutine(OnCurtain(() =>
	     {
			// Runs only after OnCurtain's 0.5 second wait, while showFriendAvatar is already
			// yielding on checkFriendChange below, because the curtain coroutine is started rather
			// than awaited.
			friendAvatarObject = avatarController.CreateFriendAvatar(lFriend, gameObject.transform.parent.gameObject);
			friendAvatarObject.transform.localScale = new Vector3(400f, 400f, 1f);
			avatarController.friendAvatarView(true, new Vector3(0, 125, 0));
			avatarController.StandView( true );

			GameObject standMainBillboard = friendAvatarObject.SearchChild ("Stand");
			if(standMainBillboard != null ){
				standMainBillboard.SetActive( true );
			}

			this.isFriendCreate = true;
		}));
       
		//友情アバター生成待ち
		yield return avatarController.checkFriendChange(Vector3.zero);
    }

	//------------------------------------------------

	private void Update() {
	}

	/// <summary>
	/// 戦闘後の画面生成待ちコルーチン
	/// </summary>
	/// <returns>The avatar ready.</returns>
	public IEnumerator WaitAvatarReady() {
		yield return StartCoroutine(avatarController.checkChange(Vector3.zero, false));
	}

	/// <summary>
	///  戦闘後の友情アバター生成待ちコルーチン
	/// </summary>
	/// <returns></returns>
	public IEnumerator WaitFriendAvatarReady() {
		// Polls once per frame until the curtain callback has built the avatar; the flag is only
		// ever set to true here, so later calls pass straight through.
		while(this.isFriendCreate == false) {
			yield return 0;
		}
		GameObject friendAvatarObject = avatarController.gameObject;
		yield return StartCoroutine(avatarController.checkFriendChange(new Vector3(0,125f,0)));
	}
}
