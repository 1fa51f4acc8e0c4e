/*
 * Lets the player look up another user by a nine-character ID and routes the result.
 * InitializeScene finds the view's child objects by name and passes them to the view, along with
 * the locally cached status list, before Init runs. OnSearch checks the typed text, converts it
 * through the user model and rejects the player's own ID. It then registers resultSearch as the
 * friend model's result callback before starting the request, so the callback is in place when the
 * response arrives. resultSearch reads the first returned entry and either shows a one-button
 * dialog or hands that entry to the friend info scene through static fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrireFen;
using BrireFen.Dialog;
using BrireFen.Sound;
using BrireFen.WebApi;

public class FriendSearchSceneController : SceneController
{
	/// <summary>
	/// Owns the search request and its response; it is created in Awake so it exists before any
	/// search.
	/// </summary>
	private FriendModel friendModel;
	private UserModel userModel;
	public FriendSearchView friendSearchView;
	/// <summary>
	/// Blocks repeated back presses while a scene change is pending; it is reset in InitializeScene
	/// and whenever ChangeScene reports failure.
	/// </summary>
	private bool isBackButton;

	/// <summary>
	/// 初期化
	/// </summary>
	private void Awake()
	{
		// モデル生成
		friendModel = new FriendModel();
		userModel = new UserModel();
	}
	
	/// <summary>
	/// シーンの初期化処理
	/// </summary>
	public override void InitializeScene()
	{
		SingletonMonoBehaviour<CommonRootView>.Instance.TurnOnNavigationBackButton();
		
		// These lookups go by object name, so renaming these children in the hierarchy breaks the
		// view wiring.
		friendSearchView.InvitationID = gameObject.SearchChild("InvitationID");
		friendSearchView.InvitationLabel = friendSearchView.InvitationID.gameObject.SearchChild("Label");
		friendSearchView.ReviewButton = gameObject.SearchChild("ReviewButton");
		friendSearchView.SearchBox = gameObject.SearchChild("SearchBox");
		friendSearchView.SearchBoxLabel = friendSearchView.SearchBox.gameObject.SearchChild("Label");
		friendSearchView.SearchButton = gameObject.SearchChild("SearchButton");
		friendSearchView.SearchInput = gameObject.SearchChild("SearchInput");
		friendSearchView.SearchInputLabel = friendSearchView.SearchInput.gameObject.SearchChild("Label");
		
		friendSearchView.uStatus = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();

		friendSearchView.Init();

		isBackButton = false;
	}
	
	/// <summary>
	/// 戻るボタンが押された時の処理
	/// </summary>
	public override void OnBackButtonClick()
	{
		if (!isBackButton)
		{
			// The flag is set before ChangeScene so a second press during the transition does
			// nothing. It is cleared again only if the change is refused, which lets the player
			// retry.
			isBackButton = true;
			// 画面遷移
			if (!SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendMenu"))
			{
				isBackButton = false;
			}
		}
	}
	
	/// <summary>
	/// 検索結果
	/// </summary>
	private void resultSearch()
	{
		// Holds the response to the request started in OnSearch; only the first entry of LFRIEND
		// is examined.
		SearchUserFriendAPIController wkLoadData = friendModel.SearchUserFriend;
		
		// 検索結果が0件の場合
		if (wkLoadData.LFRIEND == null || wkLoadData.LFRIEND.Count == 0)
		{
			BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("Message_FriendSearchResult"), CommonText.Get("Message_NoTargetUser"), CommonText.Get("Close"));
			return;
		}
		
		// マイリストに保持している場合 状態が申請済みなら
		if (wkLoadData.LFRIEND[0].STATEID == 2)
		{
			BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("Message_FriendSearchResult"), CommonText.Get("Message_ApplyAlready"), CommonText.Get("Close"));
			return;
		}
		
		// State 2 has already returned above, so it never reaches this switch.
		switch (wkLoadData.LFRIEND[0].STATEID)
		{
		// 招待受諾済み
		case 7:
			BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("Message_FriendSearchResult"), CommonText.Get("Message_AppliedAlready"), CommonText.Get("Close"));
			break;
		// フレンド関係にある場合
		case 1:
			BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("Message_FriendSearchResult"), CommonText.Get("Message_FriendAlready"), CommonText.Get("Close"));
			break;
		// 上記以外
		default:
			// Any other state opens the friend info scene. These static fields are set before
			// ChangeScene so the new scene can read which user to show and where its back button
			// leads.
			FriendInfoSceneController.BackScene = "FriendSearch";
			int wkUserId = wkLoadData.LFRIEND[0].USERID;
			FriendInfoSceneController.TargetFriendId = wkUserId.ToString();
			FriendInfoSceneController.lFriend = wkLoadData.LFRIEND[0];
			SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("FriendInfo");
			break;
		}
		
	}
	
	/// <summary>
	/// 検索テキストコンポーネントの取得
	/// </summary>
	/// <returns></returns>
	private UIInput getSearchTextUIInput()
	{
		
		// 検索text格納オブジェクトを検索
		GameObject wkInputLabelObj = gameObject.SearchChild("SearchInput");
		if (wkInputLabelObj == null)
		{
			// 初期表示シーンに戻る
			SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom");
		}
		
		
		// Inputを探す
		GameObject wkLabelObj = wkInputLabelObj.SearchChild("Label");
		if (wkLabelObj == null)
		{
			// 初期表示シーンに戻る
			SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom");
		}
		
		
		// 部品を取得
		UIInput wkInput = wkLabelObj.GetComponent<UIInput>();
		if (wkInput == null)
		{
			// 初期表示シーンに戻る
			SingletonMonoBehaviour<MainSceneController>.Instance.ChangeScene("MyRoom");
		}
		
		return wkInput;
	}
	
	/// <summary>
	/// シーンの終了処理
	/// </summary>
	public override void FinalizeScene()
	{
	}
	
	/// <summary>
	/// 検索ボタンが押された時の処理
	/// </summary>
	public void OnSearch()
	{
		GameObject wkInputObj = gameObject.SearchChild("SearchInput");
		GameObject wkLabelObj = null;
		if (wkInputObj != null)
		{
			wkLabelObj = gameObject.SearchChild("SearchInput").SearchChild("Label");
		}
		
		// The UIInput sits on the Label child. While it still has focus, the search returns
		// without doing anything.
		UIInput wkUIInput = getSearchTextUIInput();
		if (wkUIInput != null && wkUIInput.isSelected)
		{
			// 入力中は処理を抜けます
			return;
		}
		
		// テキストを取得
		string strText = wkLabelObj.GetComponent<UILabel>().text;
		
		List<BrireFen.WebApi.U_STATUS> wkLFriend = LocalDataController.GetData<BrireFen.WebApi.U_STATUS>();
		// Text made only of ASCII or full-width spaces counts as empty. A missing local status
		// list also stops here, since its first entry is needed below for the self check.
		if (strText.Replace(" ", string.Empty).Replace("　", string.Empty) == string.Empty || wkLFriend == null)
		{
			BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("Message_FriendSearchResult"), CommonText.Get("Message_NoUserID"), CommonText.Get("Close"));
			return;
		}
		
		int wkParsedId;
		// Accepts exactly nine characters that int.TryParse reads as a non-negative number. For
		// example, 123456789 passes, while 12345678 (eight characters) and -12345678 (nine
		// characters but negative) are refused.
		if (strText.Length != 9 || !int.TryParse(strText, out wkParsedId) || wkParsedId < 0)
		{
			BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("Message_FriendSearchResult"), CommonText.Get("Message_BadFormat"), CommonText.Get("Close"));
			return;
		}

		// The user model converts the displayed ID into the user ID used for comparing and
		// sending; the digits checked above are only the displayed form.
		strText = userModel.ConvertUserIDFromDispUserID(wkLabelObj.GetComponent<UILabel>().text).ToString();

		// 入力値が自分のUserIDの場合
		if (strText == wkLFriend[0].USERID.ToString())
		{
			BrireFen.Dialog.CommonDialogs.CreateOneButtonDialogMedium(CommonText.Get("Message_FriendSearchResult"), CommonText.Get("Message_OtherUser"), CommonText.Get("Close"));
			return;
		}
		
		// レスポンス成功時の結果処理を登録
		friendModel.OnResult = resultSearch;
		
		// The converted ID is parsed back to an int for the request, and resultSearch runs through
		// OnResult when the model reports its result.
		friendModel.GetSearchUserFriend(int.Parse(strText));
	}
}
