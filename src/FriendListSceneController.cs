/*
 * Drives the friend list screen, whose behaviour depends on the static FriendListView.TargetMode
 * set by the screen that opens it. InitializeScene, and OnEnable in QuestClear mode, start
 * loadFriendData. That coroutine binds named child objects to the view, fills its FriendList from
 * FriendModel by friend state, registers the row callbacks and starts the view's own InitLoad
 * coroutine. Every row handler reads a friend key of the form "id#state" from the parent name of
 * the tapped object. Most actions follow one chain: a Yes/No dialog, then a do* method that starts
 * a Web API controller with a resule* callback, then a result dialog that usually reloads the
 * FriendList scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrireFen;
using BrireFen.WebApi;
using BrireFen.Dialog;
using UnityEngine;

public class FriendListSceneController : SceneController
{

    /// <summary>
    /// Created in OnEnable; every data lookup and the friend request go through it, so it is null
    /// until the object has been enabled.
    /// </summary>
    FriendModel friendModel;
    public FriendListView friendListView;
    public static int SelectFriendId;

    private Dictionary<string, UnityEngine.Object> resourceDic;
    /// <summary>
    /// Latch that stops repeated back taps from starting more than one scene change. It is cleared
    /// again in InitializeScene and whenever ChangeScene reports failure.
    /// </summary>
    private bool isBackButton;

    /// <summary>
    /// Reports the view's own isInitEnd flag; this controller never sets it.
    /// </summary>
    public bool isInitEnd {
        get {
            return friendListView.isInitEnd;
        }
    }

    #region 初期化

    // Use this for initialization
    void Start()
    {

    }

    #region データロード

    private void getQuestClear() {
    }



    // ローカルフレンド取得
    private void getFriendList() {
        // Each of the three local lookups passes a one-element state list, so the view shows only
        // friends in that single state (here Friend) and its previous list is replaced.
        List<FriendStateID> stateList = new List<FriendStateID>();
        stateList.Add(FriendStateID.Friend);
        friendListView.FriendList = friendModel.GetLocalUserFriend(stateList);

    }

    // 承認リスト取得
    private void getFriendApprove() {
        List<FriendStateID> stateList = new List<FriendStateID>();
        stateList.Add(FriendStateID.Apply);
        friendListView.FriendList = friendModel.GetLocalUserFriend(stateList);
    }

    // 予約リスト取得
    private void getFriendReservation() {
        List<FriendStateID> stateList = new List<FriendStateID>();
        stateList.Add(FriendStateID.Applied);
        friendListView.FriendList = friendModel.GetLocalUserFriend(stateList);
    }

    /// <summary>
    /// Stage-select mode takes its list from a separate FriendModel query rather than from a state
    /// filter.
    /// </summary>
    private void getStageSelectFriend() {
        friendListView.FriendList = friendModel.getStageSelectFriend();
    }

    #endregion

    #region イベント設定

    /// <summary>
    /// In QuestClear mode the load starts as soon as the object is enabled, without waiting for
    /// InitializeScene; other modes load only from InitializeScene.
    /// </summary>
    public void OnEnable()
    {

        friendModel = new FriendModel();

        if (FriendListView.TargetMode == FriendMode.QuestClear) {
            StartCoroutine(loadFriendData());
        }
    }

    #endregion

    #endregion

    #region 画面制御


    /// <summary>
    /// Entry point when the scene is shown. It enables the navigation back button, starts the
    /// asynchronous load and re-arms the back-button latch, so a scene reached again accepts one
    /// more back tap.
    /// </summary>
    public override void InitializeScene()
    {
        SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
        // ロード開始
        StartCoroutine(loadFriendData());
        isBackButton = false;
    }


    /// <summary>
    /// Everything up to InitLoad runs in the first frame, and the closing yield only ends this
    /// coroutine one frame later. Rows are built by the view's separate coroutine, so FriendList
    /// and the handlers must be in place before that call.
    /// </summary>
    IEnumerator loadFriendData() {
        // 各種オブジェクト
        friendListView.ContentsObj = gameObject.SearchChild("ScrollView");
        // Falls back to the parent object when this scene has no child named ScrollView.
        if (friendListView.ContentsObj == null) {
            friendListView.ContentsObj = gameObject.transform.parent.gameObject;
        }
        friendListView.ParentObj = gameObject.SearchChild("FriendListTable");
        friendListView.friendCountLabel = gameObject.SearchChild("FriendCountLabel");
        // The count label and the no-friend dialog are optional; when they are found they start
        // hidden.
        if (friendListView.friendCountLabel != null) {
            friendListView.friendCountLabel.SetActive(false);
        }
        // Row prefab loaded from a Resources path. TableObj and ParentObj both point at the same
        // FriendListTable object, which FinalizeScene later empties.
        friendListView.RowObj = Resources.Load<GameObject>("Friend/Prefabs/Hierarchy/FriendListObj");
        friendListView.TableObj = friendListView.ParentObj;
        friendListView.NoFriendDialogObj = gameObject.SearchChild("NoFriendDialog");
        if (friendListView.NoFriendDialogObj != null) {
            friendListView.NoFriendDialogObj.SetActive(false);
        }

        // プレイヤー情報
        BrireFen.WebApi.U_STATUS userInfo = new UserModel().GetUserInfo(SingletonMonoBehaviour<WebApiController>.Instance.uSTATUS.USERID);

        // The dictionary survives reloads until FinalizeScene clears and nulls it, so it is
        // created here only when it is missing.
        if (resourceDic == null) {
            resourceDic = new Dictionary<string, UnityEngine.Object>();
        }

        // Apply, Reservation and StageSelect set the navigation bar title and fill FriendList.
        // List fills the list without setting a title, and QuestClear fills nothing here.
        switch (FriendListView.TargetMode) {
            case FriendMode.Apply:
                #region 承認モード
                SingletonMonoBehaviour<CommonRootView>.Instance.SetNavigationBarLable(CommonText.Get("FriendApply"));


                getFriendApprove();
                break;
            #endregion
            case FriendMode.List:
                #region リストモード
                getFriendList();
                break;
            #endregion
            case FriendMode.Reservation:
                #region 予約モード
                SingletonMonoBehaviour<CommonRootView>.Instance.SetNavigationBarLable(CommonText.Get("FriendRequest", new string[]{}));
                getFriendReservation();
                break;
            #endregion
            case FriendMode.StageSelect:
                #region ステージ選択モード
                SingletonMonoBehaviour<CommonRootView>.Instance.SetNavigationBarLable(CommonText.Get("FriendSelect"));


                getStageSelectFriend();
                SingletonMonoBehaviour<NavigationController>.Instance.NavigateSceneForFirst("QuestFriendList", () => {
                });
                break;
            #endregion
            case FriendMode.QuestClear:
                #region クリア時モード
                // データのロードを実効
                getQuestClear();

                break;
            #endregion
        }
        // フレンドカードの最大数設定
        friendListView.SetFriendCountLabel(userInfo.FRIENDMAX, friendListView.FriendList.Count);

        // イベント登録
        friendListView.ApproveButtonClickEvent = onApproveButtonClick;
        friendListView.RejectButoonClickEvent = onRejectButtonClick;
        friendListView.RemoveButtonClickEvent = onRemoveButtonClick;
        friendListView.RequestButtonClickEvent = onRequestButtonClick;
        friendListView.CancelButtonClickEvent = onCancelButtonClick;
        friendListView.SelectButtonClickEvent = onSelectButtonClick;

        // Background and card sprite events receive the tapped object, while the button events
        // read UIButton.current, so each kind of handler locates its friend key differently.
        friendListView.OnBackgroundTapEvent = onBackgroundTap;
        friendListView.OnBackgroundLongTapEvent = onBackgroundLongTap;
        friendListView.OnCardSpriteTapEvent = onCardSpriteTap;
        friendListView.OnCardSpriteLongTapEvent = onCardSpriteLongTap;

        // InitLoad is started last, so the view sees the list, prefab, parent objects and every
        // handler already assigned.
        StartCoroutine(friendListView.InitLoad());

        yield return null;
    }




    // フレンド情報
    public void ShowFriendInfo(string friendID)
    {
        // ここで入れ物に入れて次の画面に渡す
        FriendInfoSceneController.BackScene = "FriendList";
        // For the key "1234#2" the info scene gets TargetFriendId "1234" and TargetFriendStateID
        // "2". A key without '#' makes TEXT[1] throw IndexOutOfRangeException.
        string[] TEXT = friendID.Split('#');
        FriendInfoSceneController.TargetFriendId = TEXT[0].ToString();
        FriendInfoSceneController.TargetFriendStateID = TEXT[1].ToString();

        // BackScene and the target fields are static state read after the scene change, so they
        // are all set before ChangeScene.
        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendInfo");
    }

    public override void OnBackButtonClick()
    {
        // StageSelect returns to QuestStageSelect, Search to FriendList and every other mode to
        // FriendMenu. If ChangeScene returns false, the latch is released so the next tap can try
        // again.
        if (!isBackButton)
        {
            isBackButton = true;
            //ステージ選択モードの場合はstageselect
            if (FriendListView.TargetMode == FriendMode.StageSelect) {
                if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("QuestStageSelect")) isBackButton = false;
            }
            //検索モードの場合は
            else if (FriendListView.TargetMode == FriendMode.Search) {
                if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList")) isBackButton = false;
            }
            //それ以外はフレンドメニューへ
            else {
                if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendMenu")) isBackButton = false;
            }
        }
    }

    void OffGesture() {
    }

    public void OnDisable() {
        OffGesture();
    }


    /// <summary>
    /// Destroys every row object under FriendListTable, counting down from the last child (with
    /// three rows it destroys indices 2, 1, 0). It then drops resourceDic so the next load builds a
    /// new one; both steps happen only when the table is found.
    /// </summary>
    public override void FinalizeScene()
    {
        OffGesture();
        GameObject ParentObj = gameObject.SearchChild("FriendListTable");
        if (ParentObj != null)
        {
            int childobjs = ParentObj.transform.childCount;
            for (int i = (childobjs - 1); i >= 0; i--) {
                GameObject childobj = ParentObj.transform.GetChild(i).gameObject;
                Destroy(childobj);
                childobj = null;
            }
            resourceDic.Clear();
            resourceDic = null;
        }
    }

    /// <summary>
    /// Result handler for DoNGUserFriend. Its Close button reloads FriendList, so the list is read
    /// again after the change.
    /// </summary>
    void resuleNGUserFriend() {

        CommonDialogs.CreateOneButtonDialogMedium(
            CommonText.Get("Message_CommonConfirm"),
            CommonText.Get("Message_Done"),
            CommonText.Get("Close"),
            () => {
                SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("FriendList");
            }
        );

    }

    /// <summary>
    /// The API call happens only from the Yes callback. No is given null, so that button just
    /// closes the dialog.
    /// </summary>
    public void NGUserFriend(string friendID) {
        CommonDialogs.CreateDoubleButtonDialogMedium(
            CommonText.Get("Message_CommonConfirm"),
            CommonText.Get("Message_ConfirmFriendRemove"),
            CommonText.Get("No"),
            CommonText.Get("Yes"),
            null,
            () => {
                DoNGUserFriend(friendID);
            }
        );
    }

    private void DoNGUserFriend(string friendID)
    {

        string[] TEXT = friendID.Split('#');

        // Uses the shared applyUserFriendAPIController field with second argument 4, and
        // doApplyCancelUserFriend uses the same field with 3. The field therefore holds whichever
        // request ran last. int.Parse throws FormatException if the part before '#' is not an
        // integer.
        applyUserFriendAPIController = new ApplyUserFriendAPIController(int.Parse(TEXT[0]), 4);
        // The callback is attached before StartApi, so it is already in place when the request
        // runs.
        applyUserFriendAPIController.RequestMethod = resuleNGUserFriend;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi(applyUserFriendAPIController);

    }

    void resuleRemoveFriend() {

        CommonDialogs.CreateOneButtonDialogMedium(
            CommonText.Get("Message_FriendReject"),
            CommonText.Get("Message_DoneRemove"),
            CommonText.Get("Close"),
            () => {
                SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("FriendList");
            }
        );

    }

    public void RemoveFriend(string friendID) {
        CommonDialogs.CreateDoubleButtonDialogMedium(
            CommonText.Get("Message_FriendReject"),
            CommonText.Get("Message_ConfirmRemove"),
            CommonText.Get("No"),
            CommonText.Get("Yes"),
            null,
            () => {
                doRemoveFriend(friendID);
            }
        );
    }

    private void doRemoveFriend(string friendID)
    {
        string[] TEXT = friendID.Split('#');

        List<int> userFriendList = new List<int>();
        // The refuse request takes a list of ids; here the list always holds just the one friend
        // taken from the key.
        userFriendList.Add(int.Parse(TEXT[0]));

        refuseUserFriend = new RefuseUserFriendAPIController(userFriendList);
        refuseUserFriend.RequestMethod = resuleRemoveFriend;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi(refuseUserFriend);
    }
    /// <summary>
    /// API controllers are kept in fields because the resule* callbacks take no arguments and read
    /// the response (STATUS, LFRIEND) from the same instance after the call.
    /// </summary>
    private PermitUserFriendAPIController permitUserFriend;
    private RefuseUserFriendAPIController refuseUserFriend;
    private SearchUserFriendAPIController searchUserFriend;
    private SetUserFriendFavoriteAPIController userFriendFavorite;
    private GetUserFriendAPIController getUserFriendAPIController;
    private ApplyUserFriendAPIController applyUserFriendAPIController;
    private GetUserFriendQuestAPIController getUserFriendQuestAPIController;


    #region resuleメソッド
    /// <summary>
    /// A null LFRIEND is checked first and reported with Message_Miss and a reload. Otherwise
    /// STATUS picks the message: 5 gives Message_DoneFriendCancel, 4 gives Message_Friend_Limited,
    /// 1 gives Message_Limited, and any other value gives Message_Done. Only statuses 4 and 1 close
    /// without reloading, so the list stays as it was.
    /// </summary>
    void resulePermitUserFriend() {
        // null対策
        if (permitUserFriend.LFRIEND == null) {
            CommonDialogs.CreateOneButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_Miss"),
                CommonText.Get("Close"),
                () => {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("FriendList");
                }
            );
            // 復帰
            return;
        }

        if (permitUserFriend.STATUS == 5)
        {

            CommonDialogs.CreateOneButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_DoneFriendCancel"),
                CommonText.Get("Close"),
                () => {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("FriendList");
                }
            );
        }
        // 表示リミット
        else if (permitUserFriend.STATUS == 4)
        {
            CommonDialogs.CreateOneButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_Friend_Limited"),
                CommonText.Get("Close"));
        }
        // 本日分リミット
        else if (permitUserFriend.STATUS == 1)
        {
            CommonDialogs.CreateOneButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_Limited"),
                CommonText.Get("Close"));
        }
        else {

            CommonDialogs.CreateOneButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_Done"),
                CommonText.Get("Close"),
                () => {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("FriendList");
                }
            );
        }
    }
    #endregion

    // フレンドリクエストを承認
    public void PermitUserFriend(string friendID)
    {
        CommonDialogs.CreateDoubleButtonDialogMedium(
            CommonText.Get("Message_CommonConfirm"),
            CommonText.Get("Message_ConfirmFriendApproval"),
            CommonText.Get("No"),
            CommonText.Get("Yes"),
            null,
            () => {
                doPermitUserFriend(friendID);
            }
        );
    }

    private void doPermitUserFriend(string friendID)
    {
        List<int> userFriendList = new List<int>();
        string[] TEXT = friendID.Split('#');
        // The key "1234#2" becomes the one-element id list [1234].
        userFriendList.Add(int.Parse(TEXT[0]));

        permitUserFriend = new PermitUserFriendAPIController(userFriendList);
        permitUserFriend.RequestMethod = resulePermitUserFriend;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi(permitUserFriend);
    }

    #region フレンド申請
    /// <summary>
    /// Reads the response from friendModel.ApplyUserFriend, which the model's SetApplyUserFriend
    /// call produced. STATUS 4, 3, 2 and 1 show Message_Friend_Limited, Message_FriendAlready,
    /// Message_Applied or Message_Limited without a reload. Any other value confirms the request:
    /// FriendList is reloaded, except in QuestClear mode, where the screen stays as it is.
    /// </summary>
    void resuleRequestFriend() {
        ApplyUserFriendAPIController API = friendModel.ApplyUserFriend;
        Action actionMethod = OnBackButtonClick;
        if (FriendListView.TargetMode == FriendMode.QuestClear) {
            actionMethod = () => {} ;
        }

        if (API.STATUS == 4)
        {
            CommonDialogs.CreateOneButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_Friend_Limited"),
                CommonText.Get("Close"));
        }
        else if (API.STATUS == 3)
        {

            CommonDialogs.CreateOneButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_FriendAlready"),
                CommonText.Get("Close"));
        }
        else if (API.STATUS == 2)
        {
            CommonDialogs.CreateOneButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_Applied"),
                CommonText.Get("Close"));
        }
        else if (API.STATUS == 1)
        {

            CommonDialogs.CreateOneButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_Limited"),
                CommonText.Get("Close"));
        }
        else {
            // フレンド親善チェック
            if (FriendListView.TargetMode == FriendMode.QuestClear) {
                CommonDialogs.CreateOneButtonDialogMedium(
                    CommonText.Get("Message_FriendApply"),
                    CommonText.Get("Message_ApplyFriend"),
                    CommonText.Get("Close")
                );
            }
            // それ以外
            else {
                CommonDialogs.CreateOneButtonDialogMedium(
                    CommonText.Get("Message_FriendApply"),
                    CommonText.Get("Message_ApplyFriend"),
                    CommonText.Get("Close"),
                    () => {
                        SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("FriendList");
                    }
                );
            }
        }
    }

    /// <summary>
    /// STATUS 3 shows Message_FriendAlready and reloads on Close. Every other status reloads
    /// FriendList at once, without a dialog.
    /// </summary>
    void resuleApplyCancelUserFriend() {
        if (applyUserFriendAPIController.STATUS == 3)
        {



            CommonDialogs.CreateOneButtonDialogMedium(
                CommonText.Get("Message_CommonConfirm"),
                CommonText.Get("Message_FriendAlready"),
                CommonText.Get("Close"),
                () => {
                    SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("FriendList");
                }
            );
        }
        else {
            SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("FriendList");
        }
    }

    /// <summary>
    /// Unlike the other actions, this sends at once with no confirm dialog. OnResult is assigned
    /// before SetApplyUserFriend, so resuleRequestFriend is attached before the request starts.
    /// </summary>
    public void RequestFriend(string friendID) {
        string[] TEXT = friendID.Split('#');
        // デリゲートメソッドを渡す
        friendModel.OnResult = resuleRequestFriend;
        friendModel.SetApplyUserFriend(int.Parse(TEXT[0]));
    }

    #endregion

    // 申請中のキャンセルするため
    public void ApplyCancelUserFriend(string friendID) {
        CommonDialogs.CreateDoubleButtonDialogMedium(
            CommonText.Get("Message_CommonConfirm"),
            CommonText.Get("Message_ConfirmFriendCancel"),
            CommonText.Get("No"),
            CommonText.Get("Yes"),
            null,
            () => {
                doApplyCancelUserFriend(friendID);
            }
        );
    }

    private void doApplyCancelUserFriend(string friendID)
    {
        string[] TEXT = friendID.Split('#');

        applyUserFriendAPIController = new ApplyUserFriendAPIController(int.Parse(TEXT[0]), 3);
        applyUserFriendAPIController.RequestMethod = resuleApplyCancelUserFriend;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi(applyUserFriendAPIController);
    }

    #region ボタンイベント

    /// <summary>
    /// Button handlers read UIButton.current, the button that raised the click, and take the friend
    /// key from its parent's name. Each row's root object must therefore be named "id#state".
    /// </summary>
    void onApproveButtonClick()
    {
        string friendID = UIButton.current.transform.parent.name;
        PermitUserFriend(friendID);
    }

    /// <summary>
    /// Only StageSelect mode reacts to a plain background tap. It stores the chosen friend id and
    /// card data in UserSelectQuestInfo and moves to DeckSelect; in other modes the tap does
    /// nothing.
    /// </summary>
    void onBackgroundTap(GameObject friendButton)
    {
        string friendID = friendButton.transform.parent.name;

        if (FriendListView.TargetMode == FriendMode.StageSelect)
        {
            string[] TEXT = friendID.Split('#');

            if (TEXT == null)
            {
                return;
            }

            UserSelectQuestInfo.SelectFriendId = int.Parse(TEXT[0]);
            UserSelectQuestInfo.SelectFriendCardData = friendModel.GetFriendCardData(UserSelectQuestInfo.SelectFriendId);

            SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("DeckSelect");
        }
    }

    /// <summary>
    /// A long press on the background opens the friend info screen in every mode.
    /// </summary>
    void onBackgroundLongTap(GameObject friendButton)
    {
        string friendID = friendButton.transform.parent.name;

        ShowFriendInfo(friendID);
    }

    /// <summary>
    /// The Cancel button leads to RemoveFriend and its refuse request.
    /// </summary>
    void onCancelButtonClick()
    {
        string friendID = UIButton.current.transform.parent.name;
        RemoveFriend(friendID);
    }

    /// <summary>
    /// Takes the same selection path as a StageSelect background tap, but this handler does not
    /// check the mode.
    /// </summary>
    void onSelectButtonClick() {
        string friendID = UIButton.current.transform.parent.name;
        var friendString = friendID.Split('#');
        if (friendString == null) {
            return;
        }
        UserSelectQuestInfo.SelectFriendId = int.Parse(friendString[0]);
        UserSelectQuestInfo.SelectFriendCardData = friendModel.GetFriendCardData(int.Parse(friendString[0]));
        Log4u.Log("■■■■■■---onSelectButtonClick", LogErrorLevel.DEBUG);

        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("DeckSelect");
    }

    void onRequestButtonClick()
    {
        string friendID = UIButton.current.transform.parent.name;

        //（気を付けて！）フレンド親善の場合はもう１フレしか表示されないので選択させない
        if (FriendListView.TargetMode == FriendMode.QuestClear) {
            UIButton.current.gameObject.SetActive(false);
        }

        RequestFriend(friendID);
    }

    void onRejectButtonClick()
    {
        string friendID = UIButton.current.transform.parent.name;
        NGUserFriend(friendID);
    }

    /// <summary>
    /// The Remove button leads to ApplyCancelUserFriend, the apply request with second argument 3.
    /// </summary>
    void onRemoveButtonClick()
    {
        string friendID = UIButton.current.transform.parent.name;
        ApplyCancelUserFriend(friendID);
    }

    /// <summary>
    /// Card sprite taps, short or long, open the friend info screen.
    /// </summary>
    void onCardSpriteTap(CardSpriteComponent cardSpriteComponent)
    {
        string friendID = cardSpriteComponent.transform.parent.name;
        ShowFriendInfo(friendID);
    }

    void onCardSpriteLongTap(CardSpriteComponent cardSpriteComponent)
    {
        string friendID = cardSpriteComponent.transform.parent.name;
        ShowFriendInfo(friendID);
    }
    #endregion

    /// <summary>
    /// Hit-tests a screen position directly. The position is converted to world space with the main
    /// camera, the 2D collider at that point is taken, and the action is chosen by the collider
    /// object's name, mirroring the per-button handlers above. Only colliders carrying a UIButton
    /// count, and the friend key comes from that button's parent name.
    /// </summary>
    void onShortTap(Vector2 pos) {

        Vector3 point = Camera.main.ScreenToWorldPoint(pos);
        Collider2D hit = Physics2D.OverlapPoint(point);

        Log4u.Log("■■■■■　　onShortTap　　■■■■");

        if (hit != null)
        {
            #region ボタンイベント
            UIButton btn = hit.gameObject.GetComponent<UIButton>();

            if (btn != null)
            {


                string friendID = btn.transform.parent.name;

                if (hit.name == "ApproveButton")
                {
                    PermitUserFriend(friendID);
                }
                else if (hit.name == "AvatarSprite")
                {
                    // A hit on AvatarSprite does nothing.
                    return;
                }
                else if (hit.name == "Background")
                {
                    if (FriendListView.TargetMode == FriendMode.StageSelect)
                    {
                        string[] TEXT = friendID.Split('#');

                        if (TEXT == null)
                        {
                            return;
                        }

                        UserSelectQuestInfo.SelectFriendId = int.Parse(TEXT[0]);
                        UserSelectQuestInfo.SelectFriendCardData = friendModel.GetFriendCardData(UserSelectQuestInfo.SelectFriendId);

                        SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("DeckSelect");
                    }
                }
                else if (hit.name == "CancelButton")
                {
                    RemoveFriend(friendID);
                }
                else if (hit.name == "CardSprite")
                {
                    ShowFriendInfo(friendID);
                }
                else if (hit.name == "DetailButton")
                {
                    ShowFriendInfo(friendID);
                }
                else if (hit.name == "RequestButton")
                {
                    //（気を付けて！）フレンド親善の場合はもう１フレしか表示されないので選択させない
                    if (FriendListView.TargetMode == FriendMode.QuestClear) {
                        hit.gameObject.SetActive(false);
                    }

                    RequestFriend(friendID);
                }
                else if (hit.name == "RejectButoon")
                {
                    NGUserFriend(friendID);
                }
                else if (hit.name == "RemoveButton")
                {
                    ApplyCancelUserFriend(friendID);
                }
            }
            #endregion
        }
    }
    /// <summary>
    /// Long-press counterpart of onShortTap. Of all the named parts only Background acts, opening
    /// the friend info screen; every other hit, and any hit without a UIButton, is ignored.
    /// </summary>
    void onLongTap(Tap tap) {
        Vector3 point = Camera.main.ScreenToWorldPoint(tap.pos);
        Collider2D hit = Physics2D.OverlapPoint(point);

        if (hit != null)
        {
            #region ボタンイベント
            UIButton btn = hit.gameObject.GetComponent<UIButton>();

            if (btn != null)
            {
                if (hit.name == "ApproveButton")
                {
                    // ここはなし
                    return;
                }
                else if (hit.name == "AvatarSprite")
                {
                    // ここはなし
                    return;
                }
                else if (hit.name == "Background")
                {
                    string friendID = btn.transform.parent.name;

                    ShowFriendInfo(friendID);
                }
                else if (hit.name == "CancelButton")
                {
                    // ここはなし
                    return;
                }
                else if (hit.name == "CardSprite")
                {
                    // ここはなし
                    return;
                }
                else if (hit.name == "DetailButton")
                {
                    // ここはナシ
                    return;
                }
                else if (hit.name == "RequestButton")
                {
                    // ここはナシ
                    return;
                }
                else if (hit.name == "RejectButoon")
                {
                    // ここはナシ
                    return;
                }
                else if (hit.name == "RemoveButton")
                {
                    // ここはなし
                    return;
                }
            }
            #endregion
        }
    }
    #endregion


}
