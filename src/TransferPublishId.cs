/*
 * Lets the user choose a password and send it through PublishUserTransferAPI. Start hides and
 * registers the MC_DrawStyle parts, and Update moves ePhase from ACT_IN through WAIT to an idle
 * DRAW. In WAIT, InitializeScene finds and clears the password field and fills in texts and
 * sprites. The publish button checks the password locally, stores it in MC_GameMaster and sends
 * the request; a successful callback sets the confirm flag and ACT_OUT. HIDE then opens the ID
 * confirm page, while the back button returns to the transfer menu.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;

public class TransferPublishId : PageBase {

	#region Var
	/// <summary>
	/// Assigned in InitializeScene and read by OnClickPublishButton, so publishing needs the WAIT
	/// phase to have run first.
	/// </summary>
	public GameObject TransferPassword{ get; set;}

	/// <summary>
	/// HIDE checks back first, then the confirm flag set by the API callback.
	/// </summary>
	bool isBackButton = false;
	bool isTransferPublishIdConfirm = false;

	const string UIAssetPath = "uiparts";

	#endregion

	// Use this for initialization
	void Awake () {}

	/// <summary>
	/// 初期化
	/// </summary>
	void Start () {

		if( listUiParts == null ){
			listUiParts = new System.Collections.Generic.List<GameObject>();
		}

		// 全てのオブジェクトに対して
		MC_Master.actAllGameObject(base.gameObject,
			( GameObject go ) => {
				// DrawStyle取得出来
				if( null == go.GetComponent<MC_DrawStyle>() ){
					// まだまだだめー
					return;
				}

				// パーツに登録・非表示
				addParts(go);
				// Registered parts start hidden until the ACT_IN phase runs updateActIn.
				go.SetActive(false);
			});

		// 表示開始！
		ePhase = E_PHASE.ACT_IN;
	}

	/// <summary>
	/// 開放
	/// </summary>
	void OnDestroy () {
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update()
	{

		// One step per frame: ACT_IN, then WAIT for setup, then DRAW until a button or the API
		// callback sets ACT_OUT, then HIDE to route onward.
		switch (ePhase)
		{

		
		// 演出初回フレーム =============================================
		case E_PHASE.ACT_IN:

			// 演出を開始してちょ
			updateActIn();
			ePhase = E_PHASE.WAIT;
			
			break;

		
		// 演出中 =======================================================
		case E_PHASE.WAIT:

			// DRAW is set first, so the setup runs on this frame only.
			ePhase = E_PHASE.DRAW;

			InitializeScene ();

			GetComponent<CanvasGroup> ().alpha = 1f;

			break;


		
		// アイドル =====================================================
		case E_PHASE.DRAW:
		
			break;

		
		// 演出初回フレーム =============================================
		case E_PHASE.ACT_OUT:

			// 演出を開始してちょ
			updateActOut();

			// Called on every frame while ACT_OUT lasts; this class never assigns HIDE itself.
			break;
			

		
		// 演出おわり ===================================================
		case E_PHASE.HIDE:

			// パーツアニメ監視
			if( isPartsAnimComplete() ){

				// NONE has no case, so after this one routing pass Update does nothing.
				ePhase  = E_PHASE.NONE;
			
				if (isBackButton) {
					

					Home home = GetComponentInParent<Home>();

					// メニューに戻る
					home.changePage(Home.E_PAGE.TRANSFER_MENU, null);

				}
				else if (isTransferPublishIdConfirm) {

					Home home = GetComponentInParent<Home>();

					// 引継ぎIDパネルに進む
					home.changePage (Home.E_PAGE.TRANSFER_PUBLISH_ID_CONFIRM, null);
				}

			}
			
			break;
		}
	}

	/// <summary>
	/// Called once from WAIT. The navigation bar is looked up without a null check, then skinned
	/// and wired; after that the password field is found and cleared, labels come from
	/// MC_CommonText and sprites from the UI bundle.
	/// </summary>
	public void InitializeScene(){
		isBackButton = false;


		// UIパーツ
		AssetBundle _assetBundle = null;
		Sprite _sprite = null;

		// 共通
		_assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

		var _navigationBar = gameObject.transform.Find("NavigationBar").gameObject;
		_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if (_sprite != null) {
			_navigationBar.GetComponent<Image>().sprite = _sprite;
		}
		
		
		// ナビゲーションバー
		var backBtn = _navigationBar.transform.Find("BackButton").gameObject;
		_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		
		if (_sprite != null) {
			backBtn.GetComponent<Image>().sprite = _sprite;
		}
		
		var backButtonClickDelegate = new UnityEngine.Events.UnityAction(() => { OnBackButtonClick(); });
		// Adds one listener each time InitializeScene runs.
		backBtn.GetComponent<Button>().onClick.AddListener(backButtonClickDelegate);


		GameObject _transferBox = gameObject.transform.Find ("TransferPublishBox").gameObject;
		// Sets the public TransferPassword property that OnClickPublishButton reads.
		TransferPassword = _transferBox.transform.Find ("InputField").gameObject;

		TransferPassword.GetComponent<InputField> ().text = string.Empty; 
		// Clears both the field's text and its child Text display.
		TransferPassword.transform.Find("Text").gameObject.gameObject.GetComponent<Text> ().text = string.Empty;


		// 確定ボタン
		var submitButton = _transferBox.transform.Find("SubmitBtn").Find("Text").gameObject;
		submitButton.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Publish");

		// タイトルメッセージ
		var _messageText = _transferBox.transform.Find("Title").Find("Text").gameObject;
		_messageText.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferPublish1");

		// 注意
		_transferBox.transform.Find("Attention").Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferPublish2");
		_transferBox.transform.Find("Caution").Find("Text").gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferAlert");

		// 画像設定
		_sprite = null;
		_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_StripePanel_LL_Background"));
		// These three sprites are assigned even when LoadAsset returns null.
		_transferBox.GetComponent<Image>().sprite = _sprite;

		_sprite = null;
		_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));
		_transferBox.transform.Find ("SubmitBtn").gameObject.GetComponent<Image> ().sprite = _sprite;

		_sprite = null;
		_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Player_Detail_CommentEdit_Background"));
		_transferBox.transform.Find ("InputField").GetComponent<Image> ().sprite = _sprite;

	}

	// 「戻る」ボタン押下
	public void OnBackButtonClick()
	{
		isBackButton= true;
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		ePhase  = E_PHASE.ACT_OUT;
	}


	// 「発行」ボタン押下
	public void OnClickPublishButton()
	{
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

		// Accepted passwords have 6 to 12 characters, ASCII letters and digits only: "abc123"
		// passes, "abc12" is too short, "abc 123" fails the pattern, and any 13-character entry
		// fails the length.
		string password = TransferPassword.GetComponent<InputField> ().text;


		// バリデーションチェック
		if (password.Length >= 6 && password.Length <= 12 &&
            Regex.Match(password, "^[a-zA-Z0-9]+$").Success) {

			// パスワードを渡す
			Singleton<MC_GameMaster>.getInstance.sTransferPassword = password;



			// sTransferPassword was set just above, before the request, so it keeps this value
			// even when the callback reports no connection.
			PublishUserTransferAPI api = new PublishUserTransferAPI (password, this._onPublishUserTransferAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("PublishUserTransferAPI", api);
			// The reply lands in _onPublishUserTransferAPI, and the page stays in DRAW meanwhile.
			Singleton<MC_ApiMng>.getInstance.request("PublishUserTransferAPI");
		
		
		} else {

			// アラート
			System.Collections.Generic.Dictionary<string, string> param = new System.Collections.Generic.Dictionary<string, string>();
			param.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(""));
			// A rejected password shows Win_TransferPublish2 with the same rules text as the
			// page's attention line, and onWindowClick closes it.
			param.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_TransferPublish2"));
			param.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
				MC_WindowMng.E_ADD_MODE.CHANGE,
				"Win_TransferPublish2",
				param,
				MC_WindowMng.E_BTN_TYPE.ONE,
				0.0f,
				null,
				null,
				new MC_WindowMng.OnButtonClick(this.onWindowClick)
				);

			return;
		}
	}

	// ウィンドウボタン押下
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType){
		// Only Win_TransferPublish2 is closed here; other window names are ignored.
		switch(go.name){
		// 戻る
		case "Win_TransferPublish2":
			Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			break;
		}
	}

	/// <summary>
	/// On a failed connection it returns and ePhase is unchanged; otherwise the confirm flag plus
	/// ACT_OUT lead HIDE to the ID confirm page.
	/// </summary>
	private void _onPublishUserTransferAPI(bool bConnect){
		if (!bConnect){
			return;
		}

		// 遷移
		isTransferPublishIdConfirm = true;
		ePhase  = E_PHASE.ACT_OUT;
	}


}
