/*
 * Shows one friend's profile and lets the player act on that friendship through server calls.
 * InitializeScene reads static fields that the caller sets before switching scenes: the friend id,
 * a fallback friend record and the scene to return to. It then loads the friend's record from
 * local data, falling back to the static record, and starts a coroutine that loads the avatar.
 * Each action follows the same chain: a Yes/No dialog calls a do-method, which builds an API
 * controller, sets its RequestMethod callback and starts it, and the callback reads STATUS or
 * LFRIEND to pick a result dialog and the next scene. FinalizeScene clears the static fallback
 * record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BrireFen.Dialog;



public class FriendInfoSceneController : SceneController {


	/// <summary>
	/// Created in InitializeScene; only the friend-request path uses it, both to send the request
	/// and to read its result.
	/// </summary>
	private FriendModel friendModel;

	[SerializeField]
	public FriendInfoView friendInfoView;
	[SerializeField]
	public FriendListView friendListView;
	[SerializeField]
	public FriendAvatarController friendAvatarController;


	private Dictionary<string, UnityEngine.Object> resourceDic = null;

	[SerializeField]
	public CardSpriteComponent cardSpriteComponent;


	/// <summary>
	/// Blocks repeated back presses while a scene change is pending; OnBackButtonClick resets it
	/// when ChangeScene returns false.
	/// </summary>
	bool isBackButton = false;

	/// <summary>
	/// Read with int.Parse in InitializeScene and in several actions, so it must hold a numeric
	/// string before this scene initializes; null or non-numeric text throws.
	/// </summary>
	public static string TargetFriendId = null;
	public static string TargetFriendStateID = null;
	/// <summary>
	/// Used only when local data has no row for TargetFriendId.
	/// </summary>
	public static BrireFen.WebApi.L_FRIEND lFriend = null;
	/// <summary>
	/// Scene that back navigation and most request-result dialogs return to; null or empty falls
	/// back to "FriendList".
	/// </summary>
	public static string BackScene = null;



	/// <summary>
	/// API controllers are kept in fields so that their result callbacks can read the response
	/// properties (STATUS, LFRIEND) after the call completes.
	/// </summary>
	BrireFen.WebApi.PermitUserFriendAPIController permitUserFriend;
    BrireFen.WebApi.RefuseUserFriendAPIController refuseUserFriend;

	BrireFen.WebApi.SearchUserFriendAPIController searchUserFriend;
    
	BrireFen.WebApi.SetUserFriendFavoriteAPIController userFriendFavorite;

	BrireFen.WebApi.GetUserFriendAPIController getUserFriendAPIController;
	BrireFen.WebApi.ApplyUserFriendAPIController applyUserFriendAPIController;
	
	BrireFen.WebApi.GetUserFriendQuestAPIController getUserFriendQuestAPIController;

    void Awake()
	{
		
	}



	public override void InitializeScene(){
		
		base.InitializeScene();
		this.isBackButton = false;

		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();

        CardDetailSceneController.IsShowFavoriteButton = false;
        
        // The favorite toggle is wired to the shared option button only when the friend list is in
        // List mode.
        if(FriendListView.TargetMode == FriendMode.List){
		
			SingletonMonoBehaviour<CommonRootController>.Instance.SetOnOptionButtonClick(
				new EventDelegate.Callback(OnFavoriteButtonClick) );
			
			SingletonMonoBehaviour<CommonRootController>.Instance.TurnOnOptionButton();
			

		}


        this.friendModel = new FriendModel();
        this.friendListView = new FriendListView();
        
        var cond = new SqlCondition();
		
		cond.Where("USER_ID", int.Parse(FriendInfoSceneController.TargetFriendId));
		
		List<BrireFen.WebApi.L_FRIEND> data = LocalDataController.GetData<BrireFen.WebApi.L_FRIEND>(cond);
		
		// The local row takes precedence over the static record. If neither exists, the method
		// returns early, so the avatar and card-detail setup never run.
		if(data == null || data.Count == 0){
			if(FriendInfoSceneController.lFriend == null){
				return;
			}
			friendInfoView.lFriend = FriendInfoSceneController.lFriend;
		} else {
			friendInfoView.lFriend = data[0];
			
		}

		if(friendInfoView.lFriend != null){
			friendAvatarController.lFriend = friendInfoView.lFriend;
			
			
		}

		// The avatar loads asynchronously, so InitializeScene returns before card detail is ready.
		StartCoroutine(this.setCardDetail());
		
	}

	IEnumerator setCardDetail(){
		

		friendInfoView.InitLoad();
		// Order matters: the card-detail collider is enabled only after the avatar has been shown
		// and reports ready, so card taps cannot start while the avatar is still loading.
		yield return StartCoroutine(friendAvatarController.showFriendAvatar());
		
		yield return StartCoroutine(friendAvatarController.WaitFriendAvatarReady());
		
		friendInfoView.SetCardDetailCollider(true);
		
		// Back from card detail reloads FriendInfo; the static TargetFriendId is still set, so the
		// scene rebuilds for the same friend.
		CardDetailSceneController.OnBackBottunAction = this.onCardDetailBackButtonClick;
	}

	public override void FinalizeScene(){
		
		Gesture.onShortTapE -= this.onShortTap;
		Gesture.onLongTapE  -= this.onLongTap;
        SingletonMonoBehaviour<AvatarController>.Instance.StandView(false);
		// Cleared so that a later visit cannot reuse this fallback record for another friend.
		FriendInfoSceneController.lFriend = null;
	}

	public override void OnBackButtonClick(){
		if(!this.isBackButton){
			this.isBackButton = true;
			
			
			if(string.IsNullOrEmpty(FriendInfoSceneController.BackScene)){
				FriendInfoSceneController.BackScene = "FriendList";
			}

			if(!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene(FriendInfoSceneController.BackScene)){
				this.isBackButton = false;
			}
		}
	}


	//--------------------------------------------------------------------------
	private void resuleApplyCancelUserFriend(){
		// STATUS 3 shows the already-friends message first and goes to FriendList when it is
		// closed; any other status goes straight to FriendList.
		if(applyUserFriendAPIController.STATUS == 3)
		{
            CommonDialogs.CreateOneButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_FriendAlready"),
			CommonText.Get("Close"),
			() => {
				SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList");
			});
			
		}else{
			SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList");
		}
	}

	public void ApplyCancelUserFriend(){
		CommonDialogs.CreateDoubleButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_ConfirmFriendCancel"),
			CommonText.Get("No"),
			CommonText.Get("Yes"),
			null,
			() => {
				doApplyCancelUserFriend();
			});
	}
	private void doApplyCancelUserFriend(){
		// Cancelling an application and doNGUserFriend use the same API and differ only in the
		// second argument: 3 here, 4 there.
		applyUserFriendAPIController = new BrireFen.WebApi.ApplyUserFriendAPIController(
			int.Parse(FriendInfoSceneController.TargetFriendId),
			3
		);
		// The callback is assigned before StartApi so it is in place when the response is handled.
		applyUserFriendAPIController.RequestMethod = this.resuleApplyCancelUserFriend;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<BrireFen.WebApi.ApplyUserFriendAPIResponse>(applyUserFriendAPIController);
	}


	//--------------------------------------------------------------------------
	//フレンドを承認
	private void resulePermitUserFriend(){
		// The null record is checked before STATUS. The null and STATUS 5 branches reload
		// FriendList, STATUS 4 and 1 show a dialog with no close action so the player stays here,
		// and every other status changes to FriendList.
		if(permitUserFriend.LFRIEND == null)
		{
            CommonDialogs.CreateOneButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_Miss"),
			CommonText.Get("Close"),
			() => {
				SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("FriendList");
			});
			
		}else if(permitUserFriend.STATUS == 5){
			CommonDialogs.CreateOneButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_DoneFriendCancel"),
			CommonText.Get("Close"),
			() => {
				SingletonMonoBehaviour<MainSceneController>.Instance.ReloadScene("FriendList");
			});

		}else if(permitUserFriend.STATUS == 4){

			CommonDialogs.CreateOneButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_Friend_Limited"),
			CommonText.Get("Close") );
			
		}else if(permitUserFriend.STATUS == 1){

			CommonDialogs.CreateOneButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_Limited"),
			CommonText.Get("Close") );
			
		}else{
			CommonDialogs.CreateOneButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_Done"),
			CommonText.Get("Close"),
			() => {
				SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList");
			});
		}
	}
	public void PermitUserFriend(){
		CommonDialogs.CreateDoubleButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_ConfirmFriendApproval"),
			CommonText.Get("No"),
			CommonText.Get("Yes"),
			null,
			() => {
				doPermitUserFriend();
			});
	}
	private void doPermitUserFriend(){
		List<int> ids = new List<int>();
		// The permit API takes a list of ids; here the list holds only the one target friend.
		ids.Add(int.Parse(FriendInfoSceneController.TargetFriendId));
		permitUserFriend = new BrireFen.WebApi.PermitUserFriendAPIController(
			ids
		);
		permitUserFriend.RequestMethod = this.resulePermitUserFriend;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<BrireFen.WebApi.PermitUserFriendAPIResponse>(permitUserFriend);
	}

	//--------------------------------------------------------------------------
	private void resuleNGUserFriend(){
		CommonDialogs.CreateOneButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_Done"),
			CommonText.Get("Close"),
			() => {
				SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendList");
			});
	}
	public void NGUserFriend(){
		CommonDialogs.CreateDoubleButtonDialogMedium(
			CommonText.Get("Message_CommonConfirm"),
			CommonText.Get("Message_ConfirmFriendRemove"),
			CommonText.Get("No"),
			CommonText.Get("Yes"),
			null,
			() => {
				doNGUserFriend();
			});
	}
	private void doNGUserFriend(){
		applyUserFriendAPIController = new BrireFen.WebApi.ApplyUserFriendAPIController(
			int.Parse(FriendInfoSceneController.TargetFriendId),
			4
		);
		applyUserFriendAPIController.RequestMethod = this.resuleNGUserFriend;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<BrireFen.WebApi.ApplyUserFriendAPIResponse>(applyUserFriendAPIController);
	}


	//--------------------------------------------------------------------------
	//申請

	private void resuleRequestFriend(){
		// Unlike the other actions, a request goes through FriendModel, so its result is read from
		// friendModel.ApplyUserFriend rather than from an API field here.
		var response = friendModel.ApplyUserFriend;
		
		// Only the message differs between branches; every dialog closes through
		// OnBackButtonClick, which returns to BackScene.
		if(response.STATUS == 4){
			
			CommonDialogs.CreateOneButtonDialogMedium(
				CommonText.Get("Message_FriendApply"),
				CommonText.Get("Message_Friend_Limited"),
				CommonText.Get("Close"),
				() => {
					this.OnBackButtonClick();
				});
				
		}else if(response.STATUS == 3){
			CommonDialogs.CreateOneButtonDialogMedium(
				CommonText.Get("Message_FriendApply"),
				CommonText.Get("Message_FriendAlready"),
				CommonText.Get("Close"),
				() => {
					this.OnBackButtonClick();
				});

		}else if(response.STATUS == 2){
			CommonDialogs.CreateOneButtonDialogMedium(
				CommonText.Get("Message_FriendApply"),
				CommonText.Get("Message_Applied"),
				CommonText.Get("Close"),
				() => {
					this.OnBackButtonClick();
				});
		}else if(response.STATUS == 1){
			CommonDialogs.CreateOneButtonDialogMedium(
				CommonText.Get("Message_FriendApply"),
				CommonText.Get("Message_Limited"),
				CommonText.Get("Close"),
				() => {
					this.OnBackButtonClick();
				});
		}else{
			CommonDialogs.CreateOneButtonDialogMedium(
				CommonText.Get("Message_FriendApply"),
				CommonText.Get("Message_ApplyFriend"),
				CommonText.Get("Close"),
				() => {
					this.OnBackButtonClick();
				});
		}
	}
	
	
	public void RequestFriend(){
		CommonDialogs.CreateDoubleButtonDialogMedium(
			CommonText.Get("Message_FriendApply"),
			CommonText.Get("Message_ConfirmFriendApply"),
			CommonText.Get("No"),
			CommonText.Get("Yes"),
			null,
			() => {
				doRequestFriend();
			});
		
	}
	
	private void doRequestFriend(){
		friendModel.OnResult = this.resuleRequestFriend;
		// Uses the displayed record's USERID rather than parsing TargetFriendId.
		friendModel.SetApplyUserFriend(friendInfoView.lFriend.USERID);
	}
	//--------------------------------------------------------------------------

	private void resuleFavariteFriend(){
		// The first returned record replaces the displayed one, so the next OnFavoriteButtonClick
		// reads the server's FAVORITE value.
		friendInfoView.lFriend = userFriendFavorite.LFRIEND[0];
		setFavoriteApiResult();
	}

    private void favariteFriend(){
       
		userFriendFavorite = new BrireFen.WebApi.SetUserFriendFavoriteAPIController(int.Parse(FriendInfoSceneController.TargetFriendId), 1);
		userFriendFavorite.RequestMethod = this.resuleFavariteFriend;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<BrireFen.WebApi.SetUserFriendFavoriteAPIResponse>(userFriendFavorite);
	}

    private void resuleFavariteCancelFriend(){
		friendInfoView.lFriend = userFriendFavorite.LFRIEND[0];
		setFavoriteApiResult();
	}

    private void favariteCancelFriend()
    {

        // Passes 0, whereas favariteFriend passes 1; OnFavoriteButtonClick chooses this path when
        // FAVORITE is 1.
        userFriendFavorite = new BrireFen.WebApi.SetUserFriendFavoriteAPIController(int.Parse(FriendInfoSceneController.TargetFriendId), 0);
        userFriendFavorite.RequestMethod = this.resuleFavariteFriend;
        SingletonMonoBehaviour<WebApiController>.Instance.StartApi<BrireFen.WebApi.SetUserFriendFavoriteAPIResponse>(userFriendFavorite);
    }

	//--------------------------------------------------------------------------
	//フレンドを拒否
	private void resuleRemoveFriend(){
		CommonDialogs.CreateOneButtonDialogMedium(
			CommonText.Get("Message_FriendReject"),
			CommonText.Get("Message_DoneRemove"),
			CommonText.Get("Close"),
			() => {
				this.OnBackButtonClick();
			});
		
	}
	
	public void RemoveFriend(){

		CommonDialogs.CreateDoubleButtonDialogMedium(
			CommonText.Get("Message_FriendReject"),
			CommonText.Get("Message_ConfirmRemove"),
			CommonText.Get("No"),
			CommonText.Get("Yes"),
			null,
			() => {
				DoRemoveFriend();
			});
	}
	
	private void DoRemoveFriend(){
		List<int> ids = new List<int>();
		ids.Add(int.Parse(FriendInfoSceneController.TargetFriendId));
		refuseUserFriend = new BrireFen.WebApi.RefuseUserFriendAPIController(
			ids
		);
		refuseUserFriend.RequestMethod = this.resuleRemoveFriend;
		SingletonMonoBehaviour<WebApiController>.Instance.StartApi<BrireFen.WebApi.RefuseUserFriendAPIResponse>(refuseUserFriend);
	}

	//--------------------------------------------------------------------------

	private void onShortTap(Vector2 pos)
	{
		// タップ位置から空間内の視点を通り抜けるRayを作成 
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
		
		// オブジェクトとの衝突判定
		if (Physics.Raycast(ray, out hit) && hit.collider != null ) {
			GameObject obj = hit.collider.gameObject;

			if(obj.name == "MaterialCards"){
				SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("CardList");
			}
			
		}
	}
	
	private void onLongTap(Tap tap)
	{
		// 画面座標をワールド座標に変換
		Vector3 p = Camera.main.ScreenToWorldPoint(tap.pos);
		
		// 変換した座標に当たり判定があるか検出する
		Collider2D coll = Physics2D.OverlapPoint(p);
		if(coll != null) {
			// 衝突したオブジェクトから CardSpriteComponent を取得
			CardSpriteComponent obj = coll.gameObject.GetComponent<CardSpriteComponent>();
			if( obj != null && obj.CardData != null ){
            
				CardDetailSceneController.ShowCardDetail(obj.CardData, true); 
			}
		}
	}

	public void ShowCardDetail()
    {
        var cond = new SqlCondition();
		
		// Looks up the master card for the friend's leader card; if no row matches, nothing is
		// shown.
		cond.Where("CARD_ID", friendInfoView.lFriend.LEADERCARDID);
		var data = LocalDataController.GetData<BrireFen.WebApi.M_CARD>(cond);
		
		if(data != null && data.Count > 0){
			CardDetailSceneController.ShowCardDetail(new UserCard(friendInfoView.lFriend, data[0]), false);
			
		}
	}

	private void onCardDetailBackButtonClick(){
		SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendInfo");
	}

	public void OnFavoriteButtonClick(){
		// Toggles on the current value; for example, FAVORITE 1 sends a request with 0, and the
		// response record then replaces lFriend.
		if(friendInfoView.lFriend.FAVORITE == 1){
			this.favariteCancelFriend();

		}else{
			this.favariteFriend();
		}
	}

	public void setFavoriteApiResult(){
		// The label reflects the response's first record and shows the favorite state only when
		// its FAVORITE equals 1.
		friendInfoView.SetFavoriteLabelText(userFriendFavorite.LFRIEND[0].FAVORITE == 1);
	}
}
