/*
 * Shows the player's avatar and friend avatars, and records outfit edits until they are sent.
 * Initialize clones the avatar prefab off screen and sets up a curtain card once. Each change
 * method closes the curtain through NowChanging and applies the change to AvatarComponent in the
 * callback. It then starts checkChange, which waits for the component to report ready and, because
 * changeAnimation is still set, reopens the curtain and clears ChangingStatus. Worn item IDs and
 * removed item types build up in two dictionaries until CommitAvatarItem sends and clears them,
 * and the footer menu stays off while this runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using BrireFen.WebApi;
using BrireFen.AssetBundleSystem;
using BrireFen.Sound;

/// <summary>
/// アバターをコントロールするコントロールクラス
/// </summary>
public class AvatarController : SingletonMonoBehaviour<AvatarController> {
    //オブジェクト名
    private const string FRIEND_AVATAR_OBJECT = "FriendAvatar"; //フレンド用
    private const string MY_AVATAR_OBJECT = "UserAvatar";       //ユーザー用
    private const string NOW_CHANGING_OBJECT = "NowChanging";   //着せ替え用

    //コンポーネント名
    private const string SCR_AVATAR_COMPONENT = "AvatarComponent";

    /// <summary>
    /// Asset bundle path passed to LoadSprite when the curtain sprite is loaded.
    /// </summary>
    private const string NOW_CHANGING_PATH = "UIParts";
    private const string NOW_CHANGING_NAME = "Card_Card_Box_Secret";
    /// <summary>
    /// Item types for which wearing an item also takes the type off the removed list in
    /// ChangeAvatarItem.
    /// </summary>
    private const int AVATAR_ITEM_TYPE_LEFT = 3;
    private const int AVATAR_ITEM_TYPE_RIGHT = 4;
    //アバターオブジェクト変数
    public GameObject userAvatar;  //ユーザー
    /// <summary>
    /// Holds the curtain prefab until InitializeAnimation replaces it with the instantiated clone
    /// under this controller.
    /// </summary>
    public GameObject nowChanging; //着せ替え使用のカーテンオブジェクト
    /// <summary>
    /// Replaced by the local user's ID in Initialize before any avatar call uses it.
    /// </summary>
    private int userId = 3783;       //ユーザーID
    private AvatarModel avatarModel = null;

    //コンポーネント
    private AvatarComponent friednAvatarComponent = null; //フレンド用
    private AvatarComponent avatarComponent = null;       //ユーザー用

    //表示フラグ
    private bool isAvatarView = false; //１：絶賛表示中

    /// <summary>
    /// Set by NowChanging to its isChange argument; checkChange reads it to decide whether to
    /// reopen the curtain instead of placing the avatar.
    /// </summary>
    private bool changeAnimation = false; //TRUE：着替えアニメ中

    /// <summary>
    /// Set when a change is applied under the closed curtain, and by SetOffAvatarItem before its
    /// curtain starts; cleared only by the curtain-open callback in checkChange, which
    /// checkChangeAvatar waits for.
    /// </summary>
    bool ChangingStatus=  false;
    //フレンドアバター
    private GameObject friendAvatar;
    private int FriendAvatarCnt = 0;
    /// <summary>
    /// アバターの着せ替え用ソートgetter
    /// </summary>
    public CostumeBoxSort costumeBoxSort;
    /// <summary>
    /// アバターの着替え用ソートgetter
    /// </summary>
    public CostumeBoxSort costumeChangeSort;
    /// <summary>
    /// アバターの保存ソートgetter
    /// </summary>
    public CostumeBoxSort costumeBookSort;
    /// <summary>
    /// Copies sort state from setData into data in place, so references already handed out by the
    /// getters see the change. Both arrays are copied index by index up to setData's length, so
    /// data's arrays must be at least that long; the target is then marked as no longer on first
    /// use. The three wrappers below rely on Start having created their target objects.
    /// </summary>
    public void SetCostumeSort(CostumeBoxSort data, CostumeBoxSort setData)
    {
        for (int i = 0; i < setData.SortCharacter.Length; i++)
        {
            data.SortCharacter[i] = setData.SortCharacter[i];
        }
        data.SortSetting = setData.SortSetting;
        for (int i = 0; i < setData.SortItme.Length; i++)
        {
            data.SortItme[i] = setData.SortItme[i];
        }
        data.SortColumn = setData.SortColumn;
        data.isFirst = false;
    }
    public void SetCostumeBoxSort(CostumeBoxSort SortData)
    {
        SetCostumeSort(costumeBoxSort, SortData);
    }
    public void SetCostumeChangeSort(CostumeBoxSort SortData)
    {
        SetCostumeSort(costumeChangeSort, SortData);
    }
    public void SetCostumeBookSort(CostumeBoxSort SortData)
    {
        SetCostumeSort(costumeBookSort, SortData);
    }
    public CostumeBoxSort GetCostumeBoxSort()
    {
        return costumeBoxSort;
    }
    public CostumeBoxSort GetCostumeChangeSort()
    {
        return costumeChangeSort;
    }
    public CostumeBoxSort GetCostumeBookSort()
    {
        // While the saved sort has never been set through SetCostumeSort, SortSetting is forced to
        // 0 before it is returned.
        if (costumeBookSort.isFirst)
        {
            costumeBookSort.SortSetting = 0;
        }
        return costumeBookSort;
    }
    //今付けている装備ID
    private Dictionary<int, int> changeingItemIds = new Dictionary<int, int>();

    //脱いでいる装備
    private Dictionary<int, int> SetOffItemTypes = new Dictionary<int, int>();
    /// <summary>
    /// カードを着替え用のoff位置
    /// </summary>
    Vector3 ChangingPos = new Vector3(-0.3f, 0.58f, 0);
    /// <summary>
    /// Start position of the walk-in played the first time the avatar is shown in my-room mode;
    /// only its y survives, since the tween in checkChange moves x alone.
    /// </summary>
    Vector3 movingAvatar = new Vector3(-3f, 0.44f, 0);

    //アニメーションする秒数
    float ANIMATION_WAIT_SEC = 2.5f;

    /// <summary>
    /// Cleared after the first walk-in, so the walk-in plays at most once per controller.
    /// </summary>
    bool isFirst = true;
    UserModel U_Model = new UserModel();
    /// <summary>
    /// Handed to AvatarComponent.OnResult by both commit methods just before their commit call.
    /// </summary>
    public System.Action OnResult;

    /// <summary>
    /// 初期化処理
    /// </summary>
    private void Awake() {
        SetInstance(this);
    }
    /// <summary>
    /// Creates fresh sort objects, replacing any assigned in the inspector, before the first
    /// Initialize.
    /// </summary>
    protected virtual void Start()
    {
        costumeBoxSort = new CostumeBoxSort();
        costumeChangeSort = new CostumeBoxSort();
        costumeBookSort = new CostumeBoxSort();
        Initialize();
    }
    /// <summary>
    /// 初期設定
    /// </summary>
    public void Initialize() {
        // Can be called again: the curtain setup guards itself and only the first call clones the
        // prefab, while later calls just rebuild the existing avatar for the current user.
        userId = U_Model.GetLocalUserStatus().USERID;

        StartCoroutine(InitializeAnimation());

        if (avatarComponent == null)
        {
            // Start point of the timing recorded by MeasureAvatarCreate.
            startTime = Time.realtimeSinceStartup;
            // The field held the prefab until now; from here on it refers to the clone, which
            // later CreateFriendAvatar calls copy.
            userAvatar = Instantiate(userAvatar, this.gameObject) as GameObject;
            userAvatar.SearchChild("Avatar").SetActive(true);
            userAvatar.transform.parent = this.gameObject.transform;
            userAvatar.transform.name = MY_AVATAR_OBJECT;
            // Parked at x -1000, the off-screen spot used throughout, until avatarView moves it
            // into view.
            userAvatar.transform.localPosition = new Vector3(-1000, 0, 0);
            userAvatar.transform.localScale = new Vector3(0.72f, 0.72f, 1f);
            avatarComponent = userAvatar.GetComponent<AvatarComponent>();
            avatarComponent.InitializeAvatar(userId);
        }
        else
        {
            avatarComponent.InitializeAvatar(userId);
        }
    }

    //***********************************************************//
    float startTime = 0f;
    float preRapTime = 0f;
    float dataTime = 0f;
    float endTime = 0f;
    string textData = string.Empty;

    /// <summary>
    /// Records lap times while the avatar is built. Each call measures from the previous call, or
    /// from startTime on the first; with isSetData it appends msg, the colon and the lap, for
    /// example a lap of 0.5 when startTime is 10 and rapTime 10.5. With isFinish it only stores the
    /// total since startTime and leaves the lap unchanged.
    /// </summary>
    public void MeasureAvatarCreate(float rapTime, string msg, bool isSetData, bool isFinish)
    {
        //終了時
        if (isFinish)
        {
            endTime = rapTime - startTime;
            return;
        }

        // A zero preRapTime marks that no lap has been taken yet.
        if (preRapTime == 0f)
        {
            preRapTime = startTime;
        }

        if (isSetData)
        {
            dataTime = rapTime - preRapTime;
            textData += (msg + "：" + dataTime + "\n");
            dataTime = 0f;
        }
        preRapTime = rapTime;
    }
    //***********************************************************//

    /// <summary>
    /// 皆のアバター作成
    /// </summary>
    /// <param name="lFriend">ジェンダー、キャラ番号を含んだ情報</param>
    /// <param name="parentObj">作成する場所</param>
    public GameObject CreateFriendAvatar(BrireFen.WebApi.L_FRIEND lFriend, GameObject parentObj) {
        AvatarLog("@@@@__======= START CreateFriendAvatar() =======");

        // Clones the user avatar instance, reparents it under parentObj off screen and lets
        // AvatarComponent build it from lFriend; only the latest clone is kept in friendAvatar for
        // the overloads without FObj. Returns null and creates nothing when parentObj is null.
        GameObject friendObj = null;
        // This local hides the field of the same name, so the user avatar's component is not
        // touched here.
        AvatarComponent avatarComponent = null;

        if (parentObj != null) {
            friendObj = Instantiate(userAvatar, this.gameObject) as GameObject;
            friendObj.SearchChild("Avatar").SetActive(true);
            friendObj.transform.parent = parentObj.transform;
            friendObj.transform.name = FRIEND_AVATAR_OBJECT;
            friendObj.transform.localPosition = new Vector3(-1000, 0, 0);
            avatarComponent = friendObj.GetComponent<AvatarComponent>();
            avatarComponent.CreateFriendAvatar(lFriend);

            friendAvatar = friendObj;
            return friendObj;
        }
        return null;
    }

    /// <summary>
    /// アバターのポジション変更
    /// </summary>
    /// <param name="pos">ポジション</param>
    public void setUserAvatarlocalPosition(Vector3 pos) {
        AvatarLog("@@@@__ setUserAvatarlocalPosition : " + pos);
        userAvatar.transform.localPosition = pos;
    }

    /// <summary>
    /// アバターのサイズ変更
    /// </summary>
    /// <param name="scl">サイズ</param>
    public void setUserAvatarScale(Vector3 scl) {
        AvatarLog("@@@@__ setUserAvatarScale : " + scl);
        userAvatar.transform.localScale = scl;
    }

    /// <summary>
    /// アバター表示コース
    /// </summary>
    /// <param name="isView"></param>
    public void avatarView(bool isView) {
        AvatarLog("@@@@__ avatarView");
	    isMyRoom = false;
        // Shows or hides at y 0.25 with no random animation and outside my-room mode.
        avatarView(isView, new Vector3(0f,0.25f,0f),false);
    }

    /// <summary>
    /// アバター表示コース
    /// </summary>
    /// <param name="isView"></param>
    public void avatarView(bool isView, bool isRandom) {
        AvatarLog("@@@@__ avatarView");
		isMyRoom = false;
        // Same as above but at y 0.44 with the caller's randomness.
        avatarView(isView, new Vector3(0f,0.44f,0f),isRandom);
    }
	bool isMyRoom = false;

    /// <summary>
    /// アバター表示コース
    /// </summary>
    /// <param name="isView"></param>
    public void avatarView(bool isView, bool isRandom, bool isMyRoom) {
        AvatarLog("@@@@__ avatarView");
		// The field is set to true whatever the isMyRoom argument is, so any call to this overload
		// enables the my-room walk-in check.
		this.isMyRoom = true;
        avatarView(isView, new Vector3(0f,0.44f,0f),isRandom);
	}
    
    /// <summary>
    /// アバター外見表示コンテンツ
    /// </summary>
    /// <param name="isView"></param>
    public void avatarView( bool isView, Vector3 pos, bool isRandom) {
        // Does nothing when no avatar object is assigned.
        if (userAvatar == null) {
            return;
        }

        isAvatarView = isView;

        if (FooterController.Instance != null)
        {
            // The footer stays off until checkChange finishes placing the avatar.
            FooterController.Instance.SwitchFooterMenu(false);
        }

        if (isView) {
            StartCoroutine(checkChange(pos, isRandom));
        } else {
            if(avatarActionHome==null){
                // Looked up once and cached in the field shared with playAnimator and
                // MovingAnimation.
                GameObject avatar = userAvatar.transform.FindChild("UAvatar/Avatar").gameObject;
                avatarActionHome = avatar.GetComponent<AvatarActionHome>();
            }
            // Stopping the tween keeps a running walk-in from moving the avatar again after it is
            // hidden.
            iTween.Stop(userAvatar);
            avatarActionHome.stopAnimator();
            // Hiding still goes through checkChange, so it waits for any pending build and, while
            // a curtain is closed, reopens it instead of moving off screen.
            StartCoroutine(checkChange(new Vector3(-1000, 0, 0), isRandom));

            if (FooterController.Instance != null)
            {
                FooterController.Instance.SwitchFooterMenu(true);
            }
        }
    }
    /// <summary>
    /// ユーザーアバターとして再表示
    /// </summary>
    /// <returns></returns>
    public IEnumerator UserAvatarReload(bool isView, Action callback)
    {
        //ユーザーアバターを見えなくする
        Vector3 pos = userAvatar.transform.localPosition;
        // Kept off screen while the avatar is rebuilt; removed item types are cleared but worn
        // item IDs are kept.
        userAvatar.transform.localPosition = new Vector3(-1000, 0, 0);
        //装備情報をクリア
        SetOffItemTypes.Clear();
        //アバターを再取得
        avatarComponent.InitializeAvatar(userId);
        // Polls once per frame until the rebuild is reported finished.
        while (!avatarComponent.GetIsChange())
        {
            yield return 0;
        }
       
        // Shown again through the one-argument overload, so at y 0.25 and outside my-room mode;
        // callback must be non-null.
        avatarView(isView);

        callback();
        yield break;
    }

    /// <summary>
    /// 皆のアバター外見表示コース
    /// </summary>
    /// <param name="isView"></param>
    public void friendAvatarView(bool isView) {
        // Uses the last avatar made by CreateFriendAvatar, at y 0.25.
        friendAvatarView(friendAvatar, isView, new Vector3(0f,0.25f,0f), false);
    }

    /// <summary>
    /// 皆のアバター外見表示コース
    /// </summary>
    /// <param name="isView">
    /// </param>
    /// <param name="pos">Position.</param>
    public void friendAvatarView(bool isView , Vector3 pos) {
        friendAvatarView(friendAvatar, isView, pos,false);
    }


    /// <summary>
    /// 皆のアバター外見表示コース
    /// </summary>
    /// <param name="isView"></param>
    public void friendAvatarView(GameObject FObj, bool isView) {
        // This overload acts on the given FObj at the default position.
        friendAvatarView(FObj, isView, new Vector3(0f,0.25f,0f), false);
    }

    /// <summary>
    /// 皆のアバター外見表示コンテンツ
    /// </summary>
    /// <param name="isView"></param>
    public void friendAvatarView(GameObject FObj, bool isView, Vector3 pos, bool isRandom) {
        if (FObj == null) {
            return;
        }

        // Local and always null here, so the component is looked up on every hide.
        AvatarActionHome avatarActionHome = null;

        if (isView) {
            StartCoroutine(checkFriendChange(FObj, pos, isRandom));
        } else {
            if (avatarActionHome == null) {
                avatarActionHome = FObj.transform.FindChild("UAvatar/Avatar").GetComponent<AvatarActionHome>();
            }
            // Hiding is immediate, with no wait and no curtain: the clone is moved off screen and
            // deactivated.
            avatarActionHome.stopAnimator();
            FObj.transform.localPosition = new Vector3(-1000, 0, 0);
            FObj.SetActive(false);
        }
    }

    /// <summary>
    /// 表示完了後コールバック付き
    /// </summary>
    /// <returns></returns>
    public IEnumerator checkChange(Action callback) {
        // Waits for the build to finish with the footer off, then restores the footer and runs
        // callback, which must be non-null; the curtain and position are left alone.
        if (FooterController.Instance != null)
        {
            FooterController.Instance.SwitchFooterMenu(false);
        }

        if (avatarComponent == null)
        {
            avatarComponent = userAvatar.GetComponent<AvatarComponent>();
        }
        while (!avatarComponent.GetIsChange()) {
            yield return 0;
        }
        AvatarLog("@@@@__---------------- AVATAR VIEW ----------------");

        if (FooterController.Instance != null)
        {
            FooterController.Instance.SwitchFooterMenu(true);
        }
        callback();
        yield break;
    }
    /// <summary>
    /// アバター作成が完了したか
    /// </summary>
    /// <returns></returns>
    public bool checkEndChangingAvatar()
    {
        // Reports not done while a single-argument change call is still waiting on the curtain,
        // even if the component is ready; ChangingStatus is not checked.
        if (isChangingClothe)
        {
            return false;
        }
        return avatarComponent.GetIsChange();
    }
    /// <summary>
    /// アバター作成が完了したか
    /// </summary>
    /// <param name="callback"></param>
    /// <returns></returns>
    public IEnumerator checkChangeAvatar(Action callback)
    {
        if (avatarComponent == null)
        {
            avatarComponent = userAvatar.GetComponent<AvatarComponent>();
        }
        // Waits first for any pending change and build, then for ChangingStatus, which stays set
        // until checkChange has reopened the curtain.
        while (isChangingClothe || !avatarComponent.GetIsChange())
        {
            yield return 0;
        }
        while (ChangingStatus)
        {
            yield return 0;
        }
        callback();
        yield break;
    }

    /// <summary>
    /// 完了後コールバック付き
    /// </summary>
    /// <returns></returns>
    public IEnumerator checkChange(Vector3 pos, bool isRandom) {
        Vector3 tempPos = new Vector3(-1000, 0, 0);
        // Captured before waiting, so a change made under the curtain returns the avatar to where
        // it stood when the change started.
        Vector3 orgPos = userAvatar.transform.localPosition;
        if (FooterController.Instance != null)
        {
            FooterController.Instance.SwitchFooterMenu(false);
        }

        if (avatarComponent == null)
        {
            avatarComponent = userAvatar.GetComponent<AvatarComponent>();
        }
        // Polls each frame; AvatarComponent decides when the change counts as done.
        while (!avatarComponent.GetIsChange()) {
            yield return 0;
        }
        AvatarLog("@@@@__---------------- AVATAR VIEW ----------------");

        // changeAnimation is still true after a NowChanging(true) call, so this branch ends a
        // change: pos is ignored, the curtain opens, and only then are ChangingStatus and the
        // footer released.
        if (changeAnimation) {
            userAvatar.transform.localPosition = orgPos;
            StartCoroutine(NowChanging(false, () => {ChangingStatus = false; if (FooterController.Instance != null) { FooterController.Instance.SwitchFooterMenu(true); } }));
        } else {

            userAvatar.SetActive(true);
            // In my-room mode the first display starts at movingAvatar and walks to pos.x over 4.5
            // s with ease-out sine, keeping y 0.44; isFirst then blocks the walk-in for later
            // calls.
            if (isMyRoom && isFirst)
            {
                userAvatar.transform.localPosition = movingAvatar;
                MovingAnimation();
                iTween.Init(userAvatar);
                iTween.MoveTo(userAvatar,iTween.Hash("x",pos.x,"easeType", iTween.EaseType.easeOutSine,"time", 4.5f));
                isFirst = false;
                
            }
            else
            {
                // Every other display starts the idle animation and places the avatar at pos at
                // once.
                playAnimator(isRandom);
                userAvatar.transform.localPosition = pos;
            }       
            if (FooterController.Instance != null)
            {
                FooterController.Instance.SwitchFooterMenu(true);
            }
        }
        yield break;
    }

    /// <summary>
    /// 完了後コールバック付き
    /// </summary>
    /// <returns></returns>
    public IEnumerator checkFriendChange(Vector3 pos) {
        // Checks friendAvatar with no random animation and finishes when the inner coroutine does.
        yield return StartCoroutine(checkFriendChange(friendAvatar, pos ,false));
    }

    /// <summary>
    /// 完了後コールバック付き
    /// </summary>
    /// <returns></returns>
    public IEnumerator checkFriendChange(GameObject FObj, Vector3 pos, bool isRandom) {
        // Nothing happens for a null object. Once the friend build is reported done, the animation
        // starts before the clone is activated and placed.
        if (FObj != null) {
            AvatarLog("@@@@__---------------- FRIEND AVATAR VIEW ----------------");
            AvatarComponent fAvatarComponent = FObj.GetComponent<AvatarComponent>();
            while (!fAvatarComponent.GetIsChangeFriend()) {
                yield return 0;
            }
            playAnimatorFriend(FObj, isRandom);
            FObj.SetActive(true);
            FObj.transform.localPosition = pos;
            // Opens the curtain shared with the user avatar, which also sets changeAnimation to
            // false and plays the sound effect; the callback does nothing.
            StartCoroutine(NowChanging(false, () => { }));
        }
        yield break;
    }
    //***************************************************************
    /// <summary>
    /// キャラクタ情報変更
    /// </summary>
    /// <param name="avatarId"></param>
    public void ChangeAvatarChara(int avatarId)
    {
        // Marks a change as pending before the curtain starts; the overload clears the flag inside
        // its curtain callback, after the change is applied.
        isChangingClothe = true;
        ChangeAvatarChara(avatarId, false);
    }
    public void ChangeAvatarChara(int avatarId, bool isRandom)
    {

        if (FooterController.Instance != null)
        {
            FooterController.Instance.SwitchFooterMenu(false);
        }
        // The change is applied only after the curtain has closed, so the switch stays hidden;
        // checkChange reopens the curtain when the build is done.
        StartCoroutine(NowChanging(true, () =>
        {
            ChangingStatus = true;
            avatarComponent.ChangeAvatar(userId, avatarId);
            // Passes the current position, which checkChange does not apply while changeAnimation
            // is set.
            StartCoroutine(checkChange(userAvatar.transform.localPosition, isRandom));

            isChangingClothe = false;
        }));
    }

    /// <summary>
    /// 装備情報変更
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="itemType"></param>
    public void ChangeAvatarItem(int itemId,int itemType)
    {
        isChangingClothe = true;
        ChangeAvatarItem(itemId, itemType, false);
    }
    public void ChangeAvatarItem(int itemId, int itemType, bool isRandom)
    {

        if (avatarComponent == null)
        {
            avatarComponent  =  userAvatar.GetComponent<AvatarComponent>();
        }
        // While an earlier build is still running, the request is dropped and the pending flag
        // released.
        if (!avatarComponent.GetIsChange())
        {
            isChangingClothe = false;
            return ;
        }
        //１．着せ替えフッターは使用不可
        if (FooterController.Instance != null)
        {
            FooterController.Instance.SwitchFooterMenu(false);
        }
        
        int changeItemId = 0;
        //今の装備情報が変更されるものかの確認を取る
        bool isSameItemType = changeingItemIds.TryGetValue(itemType, out changeItemId);

        // changeingItemIds maps an item type to the item ID chosen for it, and choosing the same
        // ID again returns without a curtain. A different ID removes the old entry and the new one
        // is written in the callback, so the type has no entry while the curtain is closing.
        if (isSameItemType)
        {
            //もし同じならのぐ
            if (changeItemId == itemId)
            {
                isChangingClothe = false;
                return;
            }
            else
            {
                changeingItemIds.Remove(itemType);
            }
        }

        StartCoroutine(NowChanging(true, () =>
        {
            ChangingStatus = true;
            // Overwrites any entry of this type, so one ID per type is sent on commit.
            changeingItemIds[itemType] = itemId;

            //脱いでいるリストに含まれていたら削除
            if (itemType == AVATAR_ITEM_TYPE_LEFT || itemType == AVATAR_ITEM_TYPE_RIGHT)
            {
                // For types 3 and 4, wearing an item takes the type off the removed list; since
                // SetOffAvatarItem stores each type as both key and value, removing the stored
                // value removes that key. Other types stay on the removed list if they were there.
                int oldItemType = 0;
                bool oldIsSameItemType = SetOffItemTypes.TryGetValue(itemType, out oldItemType);
                if (oldIsSameItemType)
                {
                    SetOffItemTypes.Remove(oldItemType);
                }
            }

            avatarComponent.ChangeAvatarItems(userId, itemId);
            StartCoroutine(checkChange(userAvatar.transform.localPosition, isRandom));
            isChangingClothe = false;
        }));
        
        

        
    }
    
    /// <summary>
    /// 装備オフ
    /// </summary>
    /// <param name="itemType"></param>
    public void SetOffAvatarItem(int itemType)
    {
        // ChangingStatus is set only once the curtain is started below, and only a later checkChange
        // curtain-open clears it.
        
        if (avatarComponent == null)
        {
            avatarComponent = userAvatar.GetComponent<AvatarComponent>();
        }
        // Ignored while a build is running.
        if (!avatarComponent.GetIsChange())
        {
            return;
        }

        //もし脱いだリストにあれば行わない
        int setOffItemType = 0;
        bool isSameItemType = SetOffItemTypes.TryGetValue(itemType, out setOffItemType);
        // Removing an item type that is already in the removed list does nothing.
        if (isSameItemType)
        {
            return;
        }

        // Set here, before the curtain closes, while the change methods set it in their callbacks.
        // isChangingClothe is not touched, so checkEndChangingAvatar can report done while a
        // removal runs.
        ChangingStatus = true;

        //１．着せ替えフッターは使用不可
        if (FooterController.Instance != null)
        {
            FooterController.Instance.SwitchFooterMenu(false);
        }

        StartCoroutine(NowChanging(true, () =>
        {
            avatarComponent.SetOffAvatarItem(itemType);

            int changeItemId = 0;
            bool isChangeWearItem = changeingItemIds.TryGetValue(itemType, out changeItemId);
            //もし着ているものになっていたら
            if (isChangeWearItem)
            {
                // After this the type is sent only in the removed list on commit.
                changeingItemIds.Remove(itemType);
            }
            //脱いでいるリストに追加
            SetOffItemTypes[itemType] = itemType;

            // Reopens the curtain once the removal is built, with no random animation.
            StartCoroutine(checkChange(userAvatar.transform.localPosition, false));
        }));

       
    }
    //*****************************************************************
    ///
    /// 変更したアバターのキャラクタ情報送信
    public void CommitAvatarChara(int avatarId)
    {
        // AvatarComponent holds whatever OnResult is at the moment of this call.
        avatarComponent.OnResult = OnResult;

        avatarComponent.CommitAvatar(userId, avatarId);
    }

    /// <summary>
    /// 変更したアバターの装備情報を送信
    /// </summary>
    public void CommitAvatarItem()
    {
        // Only the values are sent, in the dictionaries' enumeration order.
        List<int> tempChangeingItemIds = new List<int>();
        foreach(int itemId in changeingItemIds.Values)
        {
            tempChangeingItemIds.Add(itemId);
        }

        List<int> tempSetOffItemTypes = new List<int>();
        foreach (int itemType in SetOffItemTypes.Values)
        {
            tempSetOffItemTypes.Add(itemType);
        }

        avatarComponent.OnResult = OnResult;

        avatarComponent.CommitAvatarItem(userId, tempChangeingItemIds, tempSetOffItemTypes);

        // Both edit lists are emptied right after the call, whatever its outcome; the lists passed
        // on are separate objects and keep their contents.
        changeingItemIds.Clear();
        SetOffItemTypes.Clear();
    }

    /// <summary>
    /// アバター着せ替え用幕演出
    /// </summary>
    /// <param name="isChange">TRUE：変更開始2 FALSE:変更終了</param>
    /// <param name="callback">コールバック</param>
    /// <returns></returns>
    public IEnumerator NowChanging(bool isChange, Action callback) {
        // changeAnimation follows isChange from the start, so checkChange treats the curtain as
        // closed as soon as closing begins.
        changeAnimation = isChange;
        // Found lazily on the instantiated card, so InitializeAnimation must have replaced
        // nowChanging first.
        if (CurtainObj == null)
        {
            CurtainObj = nowChanging.SearchChild("Curtain");
        }
        if (isChange)
        {
            changeAnimation = true;
            // The card is shown only while closing, placed at ChangingPos.
            nowChanging.SetActive(isChange);
            nowChanging.transform.localPosition = ChangingPos;
            CurtainObj.animation.Play("Curtain_Close");
            // Waits frame by frame for the clip, then a fixed 1.5 s more, so a change starts no
            // sooner than the clip length plus 1.5 s.
            while (CurtainObj.animation.isPlaying)
            {
                yield return 0;
            }
            yield return new WaitForSeconds(1.5f);
            
        }
        else
        {
            CurtainObj.animation.Play("Curtain_Open");
            while (CurtainObj.animation.isPlaying) {
                yield return 0;
            }
            // The card is hidden again only after the open clip has finished and the sound effect
            // has started.
            SoundPlayer.Instance.SePlay("miku_voice_003");
            nowChanging.SetActive(isChange);
        }
        
        // Runs on both paths after the animation, so callbacks see the curtain fully closed or
        // fully open; callback must be non-null.
        callback();
        yield break;
    }
    /// <summary>
    /// スタンド表示非表示
    /// </summary>
    /// <param name="isView"></param>
    public void StandView(bool isView) {
        // Looks up the child named Stand on each call.
        var stand = this.gameObject.SearchChild("Stand");
        stand.SetActive(isView);
    }

    /// <summary>
    /// プレハブ初期化
    /// </summary>
    /// <returns></returns>
    public IEnumerator InitializeAnimation() {
        // The flag is set before the first yield, so a second Initialize in the same frame returns
        // here instead of cloning the card twice.
        if (isCurtainInitialized)
        {
            yield break;
        }
        isCurtainInitialized = true;
        yield return 0;
        // Waits one frame, then starts the setup without waiting for it, so the card may not be
        // ready when Initialize returns.
        StartCoroutine(InitializeAnimation(this.gameObject));
    }
    public IEnumerator InitializeAnimation(GameObject parent)
    {
        //着せかえカードの初期化
        nowChanging = Instantiate(nowChanging, parent) as GameObject;
        // The clone replaces the prefab reference and is always parented to this controller,
        // whatever parent was passed.
        nowChanging.transform.parent = this.gameObject.transform;
        nowChanging.transform.name = NOW_CHANGING_OBJECT;
        nowChanging.transform.localPosition = ChangingPos;
        nowChanging.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        // Hidden until NowChanging closes the curtain.
        nowChanging.SetActive(false);

        Sprite curtainSprite = null;
        // The code waits for the sprite load, so curtainSprite is assigned before the renderers use it.
        yield return StartCoroutine(AssetBundleResources.Instance.LoadSprite(NOW_CHANGING_PATH, "Curtain_2", false, (Sprite r) =>
        {
            curtainSprite = r;
        }));

        var right = nowChanging.SearchChild("Curtain_Right");
        // Both halves of the curtain get the same loaded sprite, and the renderer's sprite takes
        // the loaded sprite's name.
        right.GetComponent<SpriteRenderer>().sprite = curtainSprite;
        right.GetComponent<SpriteRenderer>().sprite.name = curtainSprite.name;

        var left = nowChanging.SearchChild("Curtain_Left");
        left.GetComponent<SpriteRenderer>().sprite = curtainSprite;
        left.GetComponent<SpriteRenderer>().sprite.name = curtainSprite.name;


    }

    /// <summary>
    /// アニメーション起動
    /// </summary>
    public void playAnimator() {
        playAnimator(false);
    }

    /// <summary>
    /// アニメーション起動
    /// </summary>
    public void playAnimator(bool isRandom) {
        if(avatarActionHome==null){
            GameObject avatar = userAvatar.transform.FindChild("UAvatar/Avatar").gameObject;
            avatarActionHome = avatar.GetComponent<AvatarActionHome>();
        }
        // With isRandom, the animation check runs as a coroutine on this controller.
        avatarActionHome.playAnimator(isRandom);
        if (isRandom) {
            StartCoroutine(avatarActionHome.AnimatorCheck());
        }
    }
    /// <summary>
    /// Cached animation component of the user avatar, shared by avatarView, playAnimator and
    /// MovingAnimation.
    /// </summary>
    AvatarActionHome avatarActionHome = null;
    public void MovingAnimation() {
        if(avatarActionHome==null){
            GameObject avatar = userAvatar.transform.FindChild("UAvatar/Avatar").gameObject;
            avatarActionHome = avatar.GetComponent<AvatarActionHome>();
        }
        // Unlike playAnimator, this always starts the check coroutine after the walk animation.
        avatarActionHome.MovingAvatar();
        StartCoroutine(avatarActionHome.AnimatorCheck());
    }

    /// <summary>
    /// アニメーション起動
    /// </summary>
    public void playAnimatorFriend(GameObject FObj, bool isRandom) {

        // Looked up on each call, since friend clones are not cached.
        AvatarActionHome fAvatarActionHome = FObj.transform.FindChild("UAvatar/Avatar").GetComponent<AvatarActionHome>();
        fAvatarActionHome.playAnimator(isRandom);
        if (isRandom) {
            StartCoroutine(fAvatarActionHome.AnimatorCheck());
        }
    }
    /// <summary>
    /// アバター情報リセット
    /// </summary>
    public void resetChangeAvatarIds()
    {
        // Clears only worn item IDs; the removed list is kept.
        changeingItemIds.Clear();
    }

    /// <summary>
    /// 装備情報のリスト
    /// </summary>
    /// <returns></returns>
    public int[] getChanginItemIds()
    {
        // Returns a fresh array of the worn item IDs without their types, so callers cannot change
        // the dictionary through it.
        List<int> tempChangeingItemIds = new List<int>();
        foreach (int itemId in changeingItemIds.Values)
        {
            tempChangeingItemIds.Add(itemId);
        }
        return tempChangeingItemIds.ToArray();
        
    }
    /// <summary>
    /// True from a single-argument change call until its curtain callback runs or the request is
    /// dropped.
    /// </summary>
    private bool isChangingClothe = false;

    /// <summary>
    /// ログメッセージ
    /// </summary>
    /// <param name="message"></param>
    public void AvatarLog(string message) {
    }

    /// <summary>
    /// Curtain child of the card, found on the first NowChanging call.
    /// </summary>
    private GameObject CurtainObj;
    /// <summary>
    /// Guards InitializeAnimation so the card is set up once.
    /// </summary>
    private bool isCurtainInitialized = false;
    
    
}
