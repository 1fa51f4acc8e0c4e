/*
 * Shows the transfer top menu and routes to one of three pages. Start hides and registers the
 * MC_DrawStyle parts. Update then moves ePhase from ACT_IN through WAIT, where InitializeScene
 * fills labels and sprites, to an idle DRAW. Each navigation button sets its own flag and ACT_OUT;
 * once HIDE sees the parts animation finish, the first set flag among back, publish and transfer
 * picks the Home page to open. The detail button opens a help URL and stays on the page.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class TransferMenu : PageBase {

	#region Var
	/// <summary>
	/// HIDE checks the three flags in declaration order, so back wins if more than one is set.
	/// </summary>
	bool isBackButton = false;
	bool isPublishId = false;
	bool isTransfer = false;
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

		// One step per frame: ACT_IN moves to WAIT, WAIT runs InitializeScene and moves to DRAW,
		// DRAW idles until a button sets ACT_OUT, and HIDE routes onward.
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
					home.changePage(Home.E_PAGE.MY_PAGE, null);

				} else if (isPublishId) {

					Home home = GetComponentInParent<Home>();

					// 引継ぎID発行パネルに進む
					home.changePage (Home.E_PAGE.TRANSFER_PUBLISH_ID, null);

				} else if (isTransfer) {

					Home home = GetComponentInParent<Home>();

					// 引継ぎID入力パネルに進む
					home.changePage (Home.E_PAGE.TRANSFER_INPUT_ID, null);
				}

			}
			
			break;
		}
	}

	/// <summary>
	/// Called once from WAIT: fills four labels from MC_CommonText, skins the optional navigation
	/// bar and wires its back button, then sets the box and button sprites when the UI bundle is
	/// loaded.
	/// </summary>
	public void InitializeScene(){
		isBackButton = false;

		GameObject _transferBox = gameObject.transform.Find ("TransferBox").gameObject;
		GameObject _messageTransform = _transferBox.transform.Find ("TransferMessage").gameObject;
		GameObject _helpTransform = _transferBox.transform.Find ("HelpBtn").gameObject;
		GameObject _idTransform = _transferBox.transform.Find ("IDBtn").gameObject;
		GameObject _transferTransform = _transferBox.transform.Find ("TransferBtn").gameObject;

		// Each label is the Text child named "Text" under its box or button.
		_messageTransform.transform.Find("Text").gameObject.gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_Transfer");
		_helpTransform.transform.Find("Text").gameObject.gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferDetailButton");
		_idTransform.transform.Find("Text").gameObject.gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("TransferID");
		_transferTransform.transform.Find("Text").gameObject.gameObject.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Transfer");


		// UIパーツ
		AssetBundle _assetBundle = null;
		Sprite _sprite = null;

		// 共通
		_assetBundle = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);


		// ナビゲーションバー
		Transform navigationBarTransform = transform.Find("NavigationBar");
		// Without a navigation bar there is no back button to wire, and the rest of the setup
		// still runs.
		if (navigationBarTransform != null) {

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
		}

		// Sprites in this block are assigned even when LoadAsset returns null, while the
		// navigation bar keeps its old sprite in that case.
		if (_assetBundle != null) {

			// 画像設定
			_sprite = null;
			_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_StripePanel_LL_Background"));
			_transferBox.GetComponent<Image>().sprite = _sprite;

			_sprite = null;
			_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_2"));
			_helpTransform.gameObject.GetComponent<Image>().sprite = _sprite;

			_sprite = null;
			_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_No"));
			_idTransform.gameObject.GetComponent<Image>().sprite = _sprite;

			_sprite = null;
			_sprite = _assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));
			_transferTransform.gameObject.GetComponent<Image>().sprite = _sprite;

		}

	}

	// 「戻る」ボタン押下
	public void OnBackButtonClick()
	{
		isBackButton = true;
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		ePhase  = E_PHASE.ACT_OUT;
	}


	// 「引継ぎID発行」
	public void OnIDButton()
	{
		isPublishId = true;
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		ePhase  = E_PHASE.ACT_OUT;
	}


	// 「引継ぎ」
	public void OnTransferButton()
	{
		isTransfer = true;
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		ePhase  = E_PHASE.ACT_OUT;
	}

	// 「詳しい説明」
	public void OnDetailButton()
	{
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

		// HelpURL is a format string whose {0} receives sWebUrl with a slash appended; a base of W
		// and a setting of "{0}help" give "W/help".
		string url = string.Format(Singleton<MC_CommonSetting>.getInstance.Get("HelpURL"), Singleton<MC_Config>.getInstance.sWebUrl + "/");
		
		// ePhase is left alone, so the menu stays in DRAW after the URL is handed to
		// Application.OpenURL.
		Application.OpenURL(url);
	}


}
