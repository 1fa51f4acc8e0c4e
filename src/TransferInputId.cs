/*
 * Runs the page where a user enters a nine-digit transfer code and a password, checks both
 * locally, sends them through ConfirmUserTransferAPI and, when a usable local U_TRANSFER record
 * comes back, stores the values in MC_GameMaster. Start hides and registers the MC_DrawStyle parts
 * and starts the ePhase state machine. Update then moves ePhase from ACT_IN through WAIT, where
 * InitializeScene sets up the page, to an idle DRAW. Each button handler sets one of three flags
 * and switches to ACT_OUT; once HIDE sees the parts animation finish, the flags pick the next
 * page, and in the Title scene objects are built or removed directly instead of calling
 * Home.changePage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class TransferInputId : PageBase {

	#region Var
	/// <summary>
	/// Set by the back button and cleared by InitializeScene; HIDE checks it first, so it wins over
	/// the other two flags.
	/// </summary>
	bool isBackButton = false;
	/// <summary>
	/// Set by the cancel button; HIDE checks it last.
	/// </summary>
	bool isTransferMenu = false;
	/// <summary>
	/// Set only by the API callback after a usable local record is found; HIDE checks it second.
	/// </summary>
	bool isTransferConfirm = false;

	/// <summary>
	/// Found in InitializeScene; OnClickSendButton and the API callback read these, so the WAIT
	/// phase must have run before either is used.
	/// </summary>
	private GameObject codeText;
	private GameObject passwordText;
	private GameObject transferInputBox;
	const string UIAssetPath = "uiparts";
	#endregion

	// Use this for initialization
	void Awake () {}

	/// <summary>
	/// 初期化
	/// </summary>
	void Start () {

		if( listUiParts == null ){
			listUiParts = new List<GameObject>();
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
				// Registered parts start hidden until the ACT_IN phase set below runs updateActIn
				// on the next Update.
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

		// One step per frame: ACT_IN runs updateActIn once, WAIT sets up the page, DRAW idles
		// until a button sets ACT_OUT, and HIDE routes to the next page.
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

			// DRAW is set before InitializeScene, so the setup runs on this one frame and the page
			// then idles.
			ePhase = E_PHASE.DRAW;

			InitializeScene ();

			// The page is made fully opaque only after InitializeScene has filled in its sprites
			// and fields.
			GetComponent<CanvasGroup> ().alpha = 1f;

			break;


		
		// アイドル =====================================================
		case E_PHASE.DRAW:
		
			break;

		
		// 演出初回フレーム =============================================
		case E_PHASE.ACT_OUT:

			// 演出を開始してちょ
			updateActOut();

			// Called on every frame while ePhase stays ACT_OUT; this class never assigns HIDE
			// itself.
			break;
			

		
		// 演出おわり ===================================================
		case E_PHASE.HIDE:

			// パーツアニメ監視
			if( isPartsAnimComplete() ){

				// NONE has no case in this switch, so after this single routing pass Update does
				// nothing.
				ePhase  = E_PHASE.NONE;
			
				if (isBackButton) {
					

					Home home = GetComponentInParent<Home>();

					// メニューに戻る
					home.changePage(Home.E_PAGE.TRANSFER_MENU, null);

				}
				else if (isTransferConfirm) {
					
					// Outside the Title scene the page sits under Home and asks it for the confirm
					// page; in Title the TransferConfirm prefab is built by hand.
					if (SceneManager.GetActiveScene ().name != "Title") {
						Home home = GetComponentInParent<Home>();
						
						// 引継ぎ設定に戻る
						home.changePage (Home.E_PAGE.TRANSFER_CONFIRM, null);
					} 
					else {
						
						GameObject panel = gameObject.transform.parent.gameObject;
						
						// なぜかPageの動きに合わせて動かないので、固定する
						GameObject confirmObj = (GameObject)Instantiate (((GameObject)Resources.Load ("Graphics/Home/Prefab/TransferConfirm")));
						// SetParent keeps the world position by default, so the local position and
						// scale are reset next to put the prefab at the panel's origin at unit
						// size.
						confirmObj.transform.SetParent (panel.transform);
						confirmObj.transform.localPosition = Vector3.zero;
						confirmObj.transform.localScale = Vector3.one;
						// The prefab's own navigation bar is hidden, as InitializeScene does for
						// this page in the Title scene.
						confirmObj.transform.Find ("NavigationBar").gameObject.SetActive (false);	
						
						// 親ObjectをDestroy
						Destroy(gameObject);
					}

				}
				else if (isTransferMenu) {
					
					if (SceneManager.GetActiveScene ().name != "Title") {
						Home home = GetComponentInParent<Home>();
						
						// 引継ぎトップメニューに戻る
						home.changePage (Home.E_PAGE.TRANSFER_MENU, null);
					
					} else {
						
						GameObject panel = gameObject.transform.parent.gameObject;
						
						// The whole parent panel is hidden before this page is destroyed, then the
						// Title object, if one is found, is asked to reload.
						panel.SetActive(false);
						
						// 親ObjectをDestroy
						Destroy(gameObject);

						// タイトルを再読込
						GameObject title = GameObject.Find ("Title");
						if (title != null) {
							title.GetComponent<Title>().reload();
						}
					}
				}

			}
			
			break;
		}
	}

	/// <summary>
	/// Called once from the WAIT phase. Outside Title it skins and shows the navigation bar and
	/// wires its back button; in Title it hides the bar and pins the page at its local origin. It
	/// then finds the input box and both fields, applies the Home-only sprites and empties the
	/// fields.
	/// </summary>
	public void InitializeScene(){
		isBackButton = false;
		
		AssetBundle _assetBundle = null;
		Sprite _sprite = null;

		if (SceneManager.GetActiveScene().name != "Title") {
			// 共通
			_assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);

			var _navigationBar = gameObject.transform.Find("NavigationBar").gameObject;
			// A null sprite leaves the image's current sprite in place.
			_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
			if (_sprite != null) {
				_navigationBar.GetComponent<Image>().sprite = _sprite;
			}
			_navigationBar.SetActive (true);
			_navigationBar.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, -275);
			
			
			// ナビゲーションバー
			var backBtn = _navigationBar.transform.Find("BackButton").gameObject;
			_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
			
			if (_sprite != null) {
				backBtn.GetComponent<Image>().sprite = _sprite;
			}
			
			// Each call adds one more listener to the back button's onClick.
			var backButtonClickDelegate = new UnityEngine.Events.UnityAction(() => { OnBackButtonClick(); });
			backBtn.GetComponent<Button>().onClick.AddListener(backButtonClickDelegate);
		}
		else
		{	
			// なぜかPageの動きに合わせて動かないので、固定する
			GameObject navigationBar = gameObject.transform.Find ("NavigationBar").gameObject;
			
			if(navigationBar != null)
			{
				navigationBar.SetActive(false);
			}
			
			gameObject.GetComponent<RectTransform> ().localPosition = Vector3.zero;
		}
		
		transferInputBox = gameObject.transform.Find ("TransferInputBox").gameObject;

        
		codeText = transferInputBox.transform.Find ("InputFieldId").gameObject;

		
		passwordText = transferInputBox.transform.Find ("InputFieldPassword").gameObject;

		// 画像設定
		if (SceneManager.GetActiveScene ().name == "Home")
		{
			// Only the Home scene reaches here, and "Home" is not "Title", so _assetBundle was
			// loaded in the first branch.
			_sprite = null;
			_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_StripePanel_LL_Background"));
			transferInputBox.GetComponent<Image>().sprite = _sprite;
			
			_sprite = null;
			_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));
			transferInputBox.transform.Find ("SubmitBtn").gameObject.GetComponent<Image> ().sprite = _sprite;
			
			_sprite = null;
			_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "Player_Detail_CommentEdit_Background"));
			transferInputBox.transform.Find ("InputFieldId").GetComponent<Image> ().sprite = _sprite;

			// Both the local position and the anchored position are set to y -78.
			transferInputBox.transform.localPosition = new Vector3(0, -78, 0);
			transferInputBox.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -78);

		}
		// 初期化
		codeText.GetComponent<InputField>().text = string.Empty;;
		passwordText.GetComponent<InputField>().text = string.Empty;
		
		
	}

	// 「戻る」ボタン押下
	public void OnBackButtonClick()
	{
		// After ACT_OUT and HIDE, this flag sends the user back to the transfer menu.
		isBackButton = true;
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		ePhase  = E_PHASE.ACT_OUT;
	}


	// 「決定」
	public void OnClickSendButton()
	{
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

		// Both raw texts come from the fields found in InitializeScene; the blank test below
		// strips ASCII and full-width spaces, so an entry made only of spaces counts as empty.
		string code = codeText.GetComponent<InputField> ().text;
		string password = passwordText.GetComponent<InputField> ().text;
		// Filled by the format check, which wants exactly 9 characters that int.TryParse accepts
		// with a value of zero or more. "123456789" passes, "12345678" fails the length, and
		// "-12345678" has 9 characters and parses but fails the sign test. Nine digits top out at
		// 999999999, below int.MaxValue.
		int codeNumber;

		// どちらかが入力なしの場合
		if (string.IsNullOrEmpty (code.Replace (" ", "").Replace ("　", "")) || 
			string.IsNullOrEmpty (password.Replace (" ", "").Replace ("　", ""))) {

			// アラート
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(""));
			param.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_TransferConfirm"));
			param.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
			// Both failed checks show this same Win_ErrorIncorrect alert; its close button comes
			// back through onWindowClick.
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
				MC_WindowMng.E_ADD_MODE.CHANGE,
				"Win_ErrorIncorrect",
				param,
				MC_WindowMng.E_BTN_TYPE.ONE,
				0.0f,
				null,
				null,
				new MC_WindowMng.OnButtonClick(this.onWindowClick)
			);

			return;
		}
		else if (code.Length != 9 ||
			!int.TryParse(code, out codeNumber) ||
			codeNumber < 0) {

			// アラート
			Dictionary<string, string> param = new Dictionary<string, string> ();
			param.Add (MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get (""));
			param.Add (MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get ("Message_TransferConfirm"));
			param.Add (MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get ("Close"));
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab (
          MC_WindowMng.E_ADD_MODE.CHANGE,
          "Win_ErrorIncorrect",
          param,
          MC_WindowMng.E_BTN_TYPE.ONE,
				0.0f,
				null,
				null,
          new MC_WindowMng.OnButtonClick (this.onWindowClick)
      );
			return;
		}

		// Only the converted ID, as a string, and the raw password are sent; the reply arrives in
		// _onConfirmUserTransferAPI.
		string userId = MC_User.ConvertUserIDFromDispUserID (code).ToString ();
		ConfirmUserTransferAPI api = new ConfirmUserTransferAPI (userId, password, this._onConfirmUserTransferAPI);
		// The API is registered under a name and then requested by that same name, so the two
		// strings must match.
		Singleton<MC_ApiMng>.getInstance.createApi("ConfirmUserTransferAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("ConfirmUserTransferAPI");
	}


	// 「取消し」
	public void OnClickCancelButton()
	{
		// With this flag, HIDE returns to the transfer menu, or in the Title scene removes the
		// panel and reloads the title.
		isTransferMenu = true;
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_Cancel");
		ePhase  = E_PHASE.ACT_OUT;
	}

	// ウィンドウボタン押下
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType){
		// Both window names close the current window with the OK sound; any other name is ignored.
		switch(go.name){
		// 戻る
		case "Win_TransferConfirm":
		case "Win_ErrorIncorrect":
			Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
			Singleton<MC_WindowMng>.getInstance.closeWindow();
			break;
		}
	}

	/// <summary>
	/// On a failed connection it returns with ePhase unchanged; otherwise it reads the U_TRANSFER
	/// records from MC_LocalData with a null condition.
	/// </summary>
	private void _onConfirmUserTransferAPI(bool bConnect){
		if (!bConnect){
			return;
		}

		Dictionary<string, object> condition = null;

		List<U_TRANSFER> user = Singleton<MC_LocalData>.getInstance.loadData<U_TRANSFER>(condition, MC_LocalData.E_CONDITION.AND) as List<U_TRANSFER>;  


		// Only user[0] is read; an empty or null result list shows the alert, and a USER_ID of 0
		// is treated as a failed lookup.
		if (user != null && user.Count > 0 && user[0] != null && user[0].USER_ID != 0) {
			// The code is read from the field again and converted again at callback time, and the
			// password is copied as typed.
			Singleton<MC_GameMaster>.getInstance.sTransferCode = MC_User.ConvertUserIDFromDispUserID (codeText.GetComponent<InputField> ().text).ToString ();

			// こっちに渡して通信
			Singleton<MC_GameMaster>.getInstance.sTransferPassword = passwordText.GetComponent<InputField>().text.ToString();
			// 遷移
			isTransferConfirm = true;
			// The confirm flag makes HIDE open the confirm page, or the hand-built TransferConfirm
			// prefab in the Title scene.
			ePhase  = E_PHASE.ACT_OUT;
		
		}
		else  {
			{
				// アラート
				Dictionary<string, string> param = new Dictionary<string, string>();
				// A missing or zero-ID record shows the same alert as bad input, and the page
				// stays in its current phase.
				param.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(""));
				param.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_TransferConfirm"));
				param.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
				Singleton<MC_WindowMng>.getInstance.addCommonPrefab(
					MC_WindowMng.E_ADD_MODE.CHANGE,
					"Win_ErrorIncorrect",
					param,
					MC_WindowMng.E_BTN_TYPE.ONE,
					0.0f,
					null,
					null,
					new MC_WindowMng.OnButtonClick(this.onWindowClick)
					);
			}
		}


	}
	
}
