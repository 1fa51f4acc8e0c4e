/*
 * Builds the friend menu page: it skins the navigation bar from the "uiparts" asset bundle, hides
 * and registers the drawable parts, then sets the localized labels one frame later. It then
 * requests the user's friend data and badges the request button with the number of received
 * applications. Each button handler plays the button sound, asks Home to change page, stores a
 * FriendMode on MC_GameMaster and starts the ACT_OUT phase. Update drives the inherited phase
 * machine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FriendMenu : PageBase
{
	/// <summary>
	/// Home component found among this page's parents in Start; every click handler and the API
	/// callback use it, so it must be set before any of them runs.
	/// </summary>
	private Home				cHome;

	public FriendMenu()	{}
	private void Start()
	{
		//ナビゲーションバー
		var navigationObj = this.gameObject.transform.Find("NavigationBar").gameObject;
		// Each sprite below is applied only when found in the bundle; otherwise the prefab's
		// existing image stays.
		AssetBundle prefAsset = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
		//　タイトル背景
		Sprite sprite = prefAsset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if(sprite != null) {
			navigationObj.GetComponent<Image>().sprite = sprite;
		}
		// 戻るボタン
		var backBtn = navigationObj.transform.Find("BackButton").gameObject;
		sprite = prefAsset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if(sprite != null) {
			backBtn.GetComponent<Image>().sprite = sprite;
		}
		var option = navigationObj.transform.Find("OptionButton").gameObject;
		sprite = prefAsset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
		if(sprite != null) {
			option.GetComponent<Image>().sprite = sprite;
		}
		// タイトルラベル
		Text title = navigationObj.transform.Find("Text").GetComponent<Text>();
		title.text = Singleton<MC_CommonText>.getInstance.Get("Title_FriendMenu");
		

		// Only objects carrying MC_DrawStyle are handed to addParts and then deactivated; all
		// other objects under keyName are left untouched.
		MC_Master.actAllGameObject(GameObject.Find(keyName), delegate(GameObject go){

			if( !go.GetComponent<MC_DrawStyle>()){ return; }
			addParts(go);

            // アクティブを消しておく
            go.SetActive(false);
            return;
		});

		cHome = GetComponentInParent<Home>();

		// メニュー文字具合を設定
		StartCoroutine(SetMenu());
	}
	private void OnDestroy()
	{
	}
	private void Update()
	{
		// HIDE waits for the parts' animations to finish before dropping to NONE; DRAW needs no
		// per-frame work.
		switch(ePhase){
		case E_PHASE.ACT_IN:	updateActIn();	break;
		case E_PHASE.DRAW:	break;
		case E_PHASE.ACT_OUT:	updateActOut();	break;
		case E_PHASE.HIDE:
			if(isPartsAnimComplete()){
				ePhase = E_PHASE.NONE;
			}
			break;
		}
	}
	// [マイページ]
	public void OnBackButtonClick()
	{
		cHome.GetComponent<Home>().playSe_Button();
		cHome.changePage(Home.E_PAGE.MY_PAGE);
		ePhase = E_PHASE.ACT_OUT;
	}

	/// <summary>
	/// メニュー項目の表示を変えちゃいます
	/// </summary>
	private IEnumerator SetMenu() {
		// Waits one frame before changing labels and sending the friend request.
		yield return 0;
		setLabelText("List_Button", Singleton<MC_CommonText>.getInstance.Get("FriendList"));
		setLabelText("Apply_Button", Singleton<MC_CommonText>.getInstance.Get("FriendApply"));
		setLabelText("Request_Button", Singleton<MC_CommonText>.getInstance.Get("FriendRequest"));
		setLabelText("Search_Button", Singleton<MC_CommonText>.getInstance.Get("FriendSearch"));

		// 起動時と承諾したらリクエスト数を確認
		var _api = new GetUserFriendAPI(_onGetUserFriendAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("GetUserFriendAPI", _api);
		Singleton<MC_ApiMng>.getInstance.request("GetUserFriendAPI");

	}

	/// <summary>
	/// ラベルのテキストを変更
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="text">Text.</param>
	private void setLabelText(string name, string text)
	{
		// Missing objects or objects without a Text component are skipped silently;
		// GameObject.Find only returns active objects.
		GameObject labelGo = GameObject.Find(name);
		if( labelGo != null) {
			Text uiText = labelGo.GetComponent<Text>();
			if( uiText != null) {
				uiText.text = text;
			}
		}
	}

	/// <summary>
	/// List, Apply and Reservation all open FRIEND_LIST; the TargetMode stored on MC_GameMaster is
	/// the only thing that tells them apart.
	/// </summary>
	public void OnListButtonClick()
	{
		cHome.GetComponent<Home>().playSe_Button();
		cHome.changePage(Home.E_PAGE.FRIEND_LIST);
		Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.List;
		ePhase = E_PHASE.ACT_OUT;
	}
	public void OnApplyButtonClick()
	{
		cHome.GetComponent<Home>().playSe_Button();
		cHome.changePage(Home.E_PAGE.FRIEND_LIST);
		Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.Apply;
		ePhase = E_PHASE.ACT_OUT;
	}
	public void OnReservationButtonClick()
	{
		cHome.GetComponent<Home>().playSe_Button();
		cHome.changePage(Home.E_PAGE.FRIEND_LIST);
		Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.Reservation;
		ePhase = E_PHASE.ACT_OUT;
	}
	public void OnSearchButtonClick()
	{
		cHome.GetComponent<Home>().playSe_Button();
		cHome.changePage(Home.E_PAGE.FRIEND_SEARCH);
		Singleton<MC_GameMaster>.getInstance.TargetMode = FriendMode.Search;
		ePhase = E_PHASE.ACT_OUT;
	}

	/// <summary>
	/// 友人APIのリクエスト終了時
	/// </summary>
	/// <param name="bConnect">If set to <c>true</c> b connect.</param>
	void _onGetUserFriendAPI(bool bConnect) {
		// On a failed connection nothing changes, not even the user status refresh at the end.
		if(!bConnect) return;
		// ローカルのユーザ情報から申請数を取得
		var mf = this.GetComponent<MC_Friend>();
		int iStatusReceivedApp = (int)FriendStateID.Applied;
		var friendList = mf.GetLocalUserFriend(iStatusReceivedApp);
		// With, say, 3 received applications the badge gets the number sprite and the text "3";
		// with none the CountLabel object is deactivated.
		if( friendList.Count > 0) {
			var btnGo = GameObject.Find("Request_Button");
			if (btnGo != null) {
				AssetBundle prefAsset = Singleton<AssetBundleMng>.getInstance.getAssetBundle("uiparts");
				var cntLabelImg = prefAsset.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Icon_Number"));
				var cntLbl = btnGo.transform.Find("CountLabel").Find("Text").GetComponent<Text>();
				btnGo.transform.Find("CountLabel").GetComponent<Image>().sprite = cntLabelImg;
				btnGo.transform.Find("CountLabel").GetComponent<Image>().color = new Color(255, 255, 255, 255);
				cntLbl.text = friendList.Count.ToString();
			}
		} else {
			var btnGo = GameObject.Find("Request_Button");
			if (btnGo != null) {
				btnGo.transform.Find("CountLabel").gameObject.SetActive(false);
			}
		}
		// Runs after the badge is updated, on every successful response.
		cHome.UpdateUserStatus();
	}

	/// <summary>
	/// 仮実装ボタンタップ時
	/// </summary>
	/// <param name="go">Go.</param>
	public void onClick( GameObject go){

		if( ePhase != E_PHASE.DRAW){ return; }


	}

}
