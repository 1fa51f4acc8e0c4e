/*
 * Shows a user name edit page inside Home and submits a new name to the server. Start registers
 * the style-tagged UI parts and hides them. Update then runs ACT_IN and WAIT, where
 * InitializeScene loads sprites, localized text and the current name. CheckUserName validates the
 * input and turns the submit button on or off. OnSubmitBtn sends the name, and resultEditUserName
 * turns the returned error code into a dialog. The isBackButton and isSuccessEdit flags decide
 * whether the HIDE phase returns to the profile page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static MC_PvPDef;

/// <summary>
/// ユーザー名変更.
/// </summary>
public class UserNameChange : PageBase
{
	/// <summary>
	/// These two flags are the only routes that HIDE uses to return to the profile page.
	/// </summary>
	bool isBackButton = false;
	bool isSuccessEdit=false;

	/// <summary>
	/// 表に表示する入力文字数
	/// </summary>
	const int LENGTH_PLAYER_NAME_MAX = 9;
	/// <summary>
	/// Default attention text; InitializeScene assigns it, then overwrites it with the common-text
	/// entry.
	/// </summary>
	const string UserNameEdit_Attention = "9文字まで入力可能です。";


	string UserName;

	/// <summary>
	/// These defaults are replaced by common-text lookups in InitializeScene.
	/// </summary>
	string UserNameChange_Error = "登録エラー";
	string UserNameChange_LengthOver = "登録可能な文字数を超えています。";
	string UserNameChange_NGWord = "その名前は使用できません。";
	string UserNameChange_SuccessMessage = "ユーザー名を登録しました。";
	string UserNameChange_UserName = "ユーザー名";

	/// <summary>
	/// AsserBundleのパス.
	/// </summary>
	const string UIAssetPath = "uiparts";
	const string UIAssetPath02 = "uiparts02";

	/// <summary>
	/// 初期化.
	/// </summary>
	void Awake()
	{
	}

	/// <summary>
	/// ロード後、初期化.
	/// </summary>
	void Start()
	{	
		// UIパーツをリストに登録.
		if( listUiParts == null ) {
			listUiParts = new List<GameObject>();
		}

		// UIパーツをリストへ登録.
		MC_Master.actAllGameObject( gameObject, (go) => {
			// Only objects with an MC_DrawStyle component are registered as parts, and they start
			// hidden.
			if (go.GetComponent<MC_DrawStyle>()) {
				addParts(go);
				// UIパーツを非表示.
				go.SetActive( false );
			}
		});

		// フェイズ移行.
		ePhase = E_PHASE.ACT_IN;
	}

	/// <summary>
	/// ページ削除.
	/// </summary>
	void OnDestroy()
	{
		// 背景
		Home cHome = GetComponentInParent<Home>();
		// Hides the Home background stand and removes the ProfileCharacter object if one exists.
		cHome.cHomeBg.drawStand (false);
		GameObject chara = GameObject.Find("ProfileCharacter");
		if(chara != null){
			Destroy (chara);
		}
	}

	/// <summary>
	/// 更新.
	/// </summary>
	void Update()
	{
		switch( ePhase ) {
		case E_PHASE.ACT_IN:
			updateActIn();
			// Moves ahead after a single frame, without waiting for the entry to finish.
			ePhase = E_PHASE.WAIT;
			break;
			
		case E_PHASE.WAIT:
			{
				ePhase = E_PHASE.DRAW;
				// Builds the UI one frame after ACT_IN, then shows the page by setting the
				// CanvasGroup alpha to 1.
				InitializeScene ();
				gameObject.GetComponent<CanvasGroup> ().alpha = 1;
			}
			break;
			
		case E_PHASE.DRAW:
			break;
			
		case E_PHASE.ACT_OUT:
			updateActOut();
			break;

		case E_PHASE.HIDE:
			// Waits for the part animations to end; if neither flag is set, the phase becomes NONE
			// and no page change happens.
			if( isPartsAnimComplete() ) {
				ePhase = E_PHASE.NONE;

				Home cHome = GetComponentInParent<Home>();
				if(isBackButton){
					cHome.changePage (Home.E_PAGE.PROFILE);
				}else if( isSuccessEdit){ 
					//"プロフィール"
					cHome.changePage (Home.E_PAGE.PROFILE);
				}
			}
			break;
		}
	}

	/// <summary>
	/// シーンの初期化.
	/// </summary>
	public void InitializeScene(){
		// ヘッダ設定.
		isBackButton=false;
		AssetBundle pAssetBundle = null;
		Sprite pSprite = null;
		pAssetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		{
			// 戻るボタン
			GameObject goBarObj = gameObject.transform.Find("NavigationBar").gameObject;
			pSprite = pAssetBundle.LoadAsset<Sprite>( string.Format("{0}.png","_UI_Title_Background") );
			// Each bundle sprite is applied only when it loads, so the prefab's own sprite stays
			// otherwise.
			if( pSprite != null ) {
				goBarObj.GetComponent<Image>().sprite = pSprite;
			}
			GameObject goBackButton = goBarObj.transform.Find("BackButton").gameObject;
			pSprite = pAssetBundle.LoadAsset<Sprite>( string.Format("{0}.png","_UI_Title_Button_Back") );
			if( pSprite != null ) {
				goBackButton.GetComponent<Image>().sprite = pSprite;
			}

			// クリックイベントを設定する
			UnityEngine.Events.UnityAction onClickBackButton = delegate () {
				OnBackButtonClick ();
			};
			// A listener is added on each call, so calling InitializeScene again would run
			// OnBackButtonClick once per added listener.
			goBackButton.GetComponent<Button> ().onClick.AddListener (onClickBackButton);
		}


		UserNameChange_Error = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_Error");
		UserNameChange_LengthOver = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_LengthOver");
		UserNameChange_NGWord = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_NGWord");
		UserNameChange_SuccessMessage = Singleton<MC_CommonText>.getInstance.Get("UserNameChange_SuccessMessage");
		UserNameChange_UserName= Singleton<MC_CommonText>.getInstance.Get("UserNameChange_UserName");

		// ユーザー名取得
		List<U_STATUS> pUStautsList = null;
		Dictionary<string,object> pCondition = null;
		// A null condition loads all U_STATUS rows, and the first row supplies the current name.
		pUStautsList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(pCondition, MC_LocalData.E_CONDITION.AND);
		UserName = pUStautsList[0].USER_NAME;

		// ユーザー変更枠
		GameObject goEditBox = gameObject.transform.Find("EditBox").gameObject;
		{
			pSprite = pAssetBundle.LoadAsset<Sprite>( string.Format("{0}.png","Player_Detail_Background") );
			if (pSprite != null) {
				goEditBox.GetComponent<Image> ().sprite = pSprite;
			}

			// InputField => UserName
			goEditBox.transform.Find("InputField").gameObject.GetComponent<InputField>().text=UserName;
			// Attention => UserNameEdit_Attention
			goEditBox.transform.Find("Attention").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text=UserNameEdit_Attention;
			// Caution => UserNameChange_Error?UserNameChange_LengthOver
			goEditBox.transform.Find("Caution").gameObject.transform.Find("Text").gameObject.gameObject.GetComponent<Text>().text=string.Empty;

			// Title => Title_UserNameChange
			goEditBox.transform.Find("Title").gameObject.transform.Find("Text").gameObject.gameObject.GetComponent<Text>().text=Singleton<MC_CommonText>.getInstance.Get("Title_UserNameChange");
			// Attention => UserNameEdit_Attention
			goEditBox.transform.Find("Attention").gameObject.transform.Find("Text").gameObject.gameObject.GetComponent<Text>().text=Singleton<MC_CommonText>.getInstance.Get("UserNameEdit_Attention");
			// SubmitBtn => UserNameChange_Regist
			goEditBox.transform.Find("SubmitBtn").gameObject.transform.Find("Text").GetComponent<Text>().text=Singleton<MC_CommonText>.getInstance.Get("UserNameChange_Regist");

			// SubmitBtn
			pSprite = pAssetBundle.LoadAsset<Sprite>( string.Format("{0}.png","_UI_Dialog_Button_Yes") );
			if( pSprite != null ) {
				goEditBox.transform.Find("SubmitBtn").gameObject.GetComponent<Image>().sprite = pSprite;
			}
		}
	}

	/// <summary>
	/// Copies the field text into UserName, which OnSubmitBtn later sends. An empty name disables
	/// submit and leaves the caution text unchanged. With ten characters and a limit of 9, the
	/// length-over message is shown and submit is disabled. A valid name clears the caution and
	/// enables submit.
	/// </summary>
	public void CheckUserName(){
		GameObject goEditBox = gameObject.transform.Find("EditBox").gameObject;
		UserName = goEditBox.transform.Find("InputField").gameObject.GetComponent<InputField>().text;
		if (UserName.Length == 0 || UserName.Length > LENGTH_PLAYER_NAME_MAX) {
			if (UserName.Length > LENGTH_PLAYER_NAME_MAX) {
				goEditBox.transform.Find("Caution").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = UserNameChange_LengthOver;
			}
			goEditBox.transform.Find("SubmitBtn").gameObject.GetComponent<Button> ().interactable = false;
		} else {
			goEditBox.transform.Find("Caution").gameObject.transform.Find("Text").gameObject.GetComponent<Text>().text = string.Empty;
			goEditBox.transform.Find("SubmitBtn").gameObject.GetComponent<Button> ().interactable = true;
		}

	}
	/// <summary>
	/// 戻るボタン押下.
	/// </summary>
	public void OnBackButtonClick()
	{
		isBackButton=true;
		// SE再生.
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		ePhase = E_PHASE.ACT_OUT;
	}

	/// <summary>
	/// 確認ダイアログ押下.
	/// </summary>
	public void onWindowClick( GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType ) {

		switch( go.name ) {
		case "Win_ReEdit":
			// SE再生.
			Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			break;

		case "Win_SuccessEdit":
			// プロフィールに戻る
			isSuccessEdit = true;
			// SE再生.
			Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
			Singleton<MC_WindowMng>.getInstance.closeWindow(0);
			ePhase = E_PHASE.ACT_OUT;
			break;
		}
	}


	/// <summary>
	/// API.
	/// </summary>
	private void _onSetUserNameAPI(bool bConnect)
	{
		// A failed connection shows nothing; only a completed call moves on to the result dialog.
		if(bConnect == false){

		}else{
			resultEditUserName();
		}
	}

	/// <summary>
	/// サブミットボタン選択確認
	/// </summary>
	public void OnSubmitBtn(){
		// An empty or null name is not sent, even if the button is pressed.
		if (UserName != null && UserName.Length > 0) {
			// 認証後、完了ダイアログ表示
			Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
			SetUserNameAPI cReqSetUserNameAPI = new SetUserNameAPI(UserName, _onSetUserNameAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("SetUserNameAPI", cReqSetUserNameAPI);
			Singleton<MC_ApiMng>.getInstance.request("SetUserNameAPI");
		}
	}

	/// <summary>
	/// 認証ユーザー名登録結果表示処理
	/// </summary>
	private void resultEditUserName() {
		string cont = "";
		// The title defaults to the error title; only the success case replaces it.
		string title = UserNameChange_UserName+UserNameChange_Error;
		string winLayout = "Win_ReEdit";
		switch (Singleton<MC_GameMaster>.getInstance.nUserNameErrCode) {
		// On success the name is reloaded from local data rather than taken from the field, and
		// the dialog becomes Win_SuccessEdit, whose button starts the exit to the profile page.
		case 0:
			// 認証後、完了ダイアログ表示
			// ユーザー名取得
			U_STATUS pUStatus = null;
			List<U_STATUS> pUStautsList = null;
			Dictionary<string,object> pCondition = null;
			pUStautsList = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(pCondition, MC_LocalData.E_CONDITION.AND);
			pUStatus = pUStautsList[0];
			UserName = pUStatus.USER_NAME;
			title = UserNameChange_UserName;
			cont = UserNameChange_SuccessMessage + "\n"
			 + UserNameChange_UserName + " : " + UserName;
			winLayout = "Win_SuccessEdit";
			break;
		// A rejected word also clears the input field so the user must type a new name.
		case 2:
			cont = UserNameChange_NGWord;

			// テキストボックスを初期化
			GameObject goEditBox = gameObject.transform.Find("EditBox").gameObject;
			goEditBox.transform.Find("InputField").gameObject.GetComponent<InputField>().text=string.Empty;
			break;
		case 3:
			cont = UserNameChange_LengthOver;
			break;
		// Any other code shows the generic error message followed by the numeric code.
		default:
			cont = UserNameChange_Error + "\n ErrorCode : " + Singleton<MC_GameMaster>.getInstance.nUserNameErrCode;
			break;
		}

		Dictionary<string,string> pParam = new Dictionary<string, string>();
		// 表示内容
		pParam.Add( MC_WindowMng.KEY_TITLE, title);
		pParam.Add( MC_WindowMng.KEY_MESSAGE, cont);
		pParam.Add( MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("OK") );
		// 確認ダイアログを追加
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab( MC_WindowMng.E_ADD_MODE.CHANGE, winLayout, pParam, MC_WindowMng.E_BTN_TYPE.ONE, 0.0f, null, null, onWindowClick );
	}
}
