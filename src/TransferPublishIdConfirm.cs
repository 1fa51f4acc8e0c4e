/*
 * Shows the issued transfer code, its password and its expiry date on a page run by a phase state
 * machine in Update. Start registers each object visited by MC_Master.actAllGameObject that
 * carries MC_DrawStyle as a part, hides it, and then sets ACT_IN. Once the phase reaches DRAW,
 * InitializeScene reads the first U_TRANSFER record from local data, fills the labels and sprites,
 * and makes the CanvasGroup visible. The back and confirm handlers each set a flag and switch to
 * ACT_OUT. When the phase is HIDE and part animations are complete, those flags decide whether
 * Home changes page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TransferPublishIdConfirm : PageBase {

	/// <summary>
	/// Set by OnBackButtonClick and read in the HIDE case; InitializeScene clears it on every
	/// build.
	/// </summary>
	bool isBackButton = false;
	/// <summary>
	/// Set by OnConfirmButtonClick and checked only when isBackButton is false; it leads to the
	/// same page.
	/// </summary>
	bool isTransferPublishIdConfirm = false;
	/// <summary>
	/// Bundle key passed to AssetBundleMng.getAssetBundle; every sprite in InitializeScene is
	/// loaded from this bundle.
	/// </summary>
	const string UIAssetPath = "uiparts";

	/// <summary>
	/// アウェイク
	/// </summary>
	void Awake() {
	}

	/// <summary>
	/// 初期化
	/// </summary>
	void Start() {
		if (listUiParts == null)
			listUiParts = new List<GameObject>();

		MC_Master.actAllGameObject(gameObject, (GameObject go) =>
		{
			// Objects without MC_DrawStyle are skipped, so only styled parts are registered and
			// start hidden.
			if (go.GetComponent<MC_DrawStyle>() == false)
				return;

			addParts(go);
			go.SetActive(false);
		});
		ePhase = E_PHASE.ACT_IN;
	}

	/// <summary>
	/// 破棄時
	/// </summary>
	void OnDestroy() {
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update() {
		switch (ePhase) {
		case E_PHASE.ACT_IN:
			updateActIn();
			break;

		case E_PHASE.DRAW:
			// The phase drops to NONE before building, so the scene is built once for each entry
			// into DRAW.
			ePhase = E_PHASE.NONE;

			// 画面構築
			InitializeScene();

			// The canvas becomes opaque only after InitializeScene has filled the text and
			// sprites.
			gameObject.GetComponent<CanvasGroup>().alpha = 1f;
			break;

		case E_PHASE.ACT_OUT:
			updateActOut();
			break;

		case E_PHASE.HIDE:
			// The page change waits until isPartsAnimComplete returns true, and the phase is reset
			// first so the change runs only once.
			if (isPartsAnimComplete()) {
				ePhase = E_PHASE.NONE;
				// isBackButton is checked first; if neither flag is set, the page simply stays at
				// NONE.
				if (isBackButton) {
					Home home = GetComponentInParent<Home>();
					home.changePage(Home.E_PAGE.TRANSFER_PUBLISH_ID, null);
				} else if (isTransferPublishIdConfirm) {
					Home home = GetComponentInParent<Home>();
					home.changePage(Home.E_PAGE.TRANSFER_PUBLISH_ID, null);
				}
			}
			break;
		}
	}

	/// <summary>
	/// 画面初期化
	/// </summary>
	public void InitializeScene() {
		isBackButton = false;
		AssetBundle ui = null;
		Sprite sprite = null;

		// 自身のアセットバンドル読み込み
		ui = Singleton<AssetBundleMng>.getInstance.getAssetBundle(UIAssetPath);
		// バックボタン
		GameObject navigationBar = gameObject.transform.Find("NavigationBar").gameObject;
		// Asset names get ".png" appended; for the navigation sprites, a null result leaves the
		// existing image unchanged.
		sprite = ui.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		if (sprite != null) {
			navigationBar.GetComponent<Image>().sprite = sprite;
		}
		GameObject backButton = navigationBar.transform.Find("BackButton").gameObject;
		sprite = ui.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if (sprite != null) {
			backButton.GetComponent<Image>().sprite = sprite;
		}
		UnityEngine.Events.UnityAction Back_onClick = () => OnBackButtonClick();
		backButton.GetComponent<Button>().onClick.AddListener(Back_onClick);

		// 譲渡コード情報取得
		List<U_TRANSFER> user_transfer = Singleton<MC_LocalData>.getInstance.loadData<U_TRANSFER>(null, MC_LocalData.E_CONDITION.AND);
		// Only the first loaded record is used. If ConvertDispUserID returns "12345", int.Parse
		// gives 12345 and the nine-zero format pads it to "000012345".
		string transferCode =string.Format("{0:000000000}", int.Parse(MC_User.ConvertDispUserID(user_transfer[0].CUSTOMER_ID)));

		// 譲渡コード発行
		GameObject TransferPublishIdConfirmBox = gameObject.transform.Find("TransferPublishIdConfirmBox").gameObject;

		// 譲渡コード発行パスワード
		GameObject Password = TransferPublishIdConfirmBox.transform.Find("Password").gameObject;
		GameObject passwordBackground = Password.transform.Find("Background").gameObject;
		GameObject passwordValueObj = passwordBackground.transform.Find("Text").gameObject;
		passwordValueObj.GetComponent<Text>().text = user_transfer[0].PASSWORD;

		// 譲渡コード発行コード
		GameObject Code = TransferPublishIdConfirmBox.transform.Find("Code").gameObject;
		GameObject codeBackground = Code.transform.Find("Background").gameObject;
		GameObject codeValueObj = codeBackground.transform.Find("Text").gameObject;
		codeValueObj.GetComponent<Text>().text = transferCode;

		// 譲渡コード発行譲渡期限
		GameObject CodeLimit = TransferPublishIdConfirmBox.transform.Find("CodeLimit").gameObject;
		GameObject codeLimitBackground = CodeLimit.transform.Find("Background").gameObject;
		GameObject codeLimitValueObj = codeLimitBackground.transform.Find("Text").gameObject;
		codeLimitValueObj.GetComponent<Text>().text = user_transfer[0].AVAILABLE_DATE;

		// 譲渡コード発行説明文
		GameObject Message = TransferPublishIdConfirmBox.transform.Find("Message").gameObject;
		GameObject messageObj = Message.transform.Find("Text").gameObject;
		messageObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferPublish3");

		// 譲渡コード発行パスワードテキスト
		GameObject PasswordText = TransferPublishIdConfirmBox.transform.Find("Password").gameObject;
		// This finds the same "Password" object as above: its direct Text child is the label,
		// while Background/Text holds the value.
		GameObject passwordLabelObj = PasswordText.transform.Find("Text").gameObject;
		passwordLabelObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Password");

		// 譲渡コード発行コードテキスト
		GameObject CodeText = TransferPublishIdConfirmBox.transform.Find("Code").gameObject;
		GameObject codeLabelObj = CodeText.transform.Find("Text").gameObject;
		codeLabelObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("TransferCode");

		// 譲渡コード発行注意事項
		GameObject Attention = TransferPublishIdConfirmBox.transform.Find("Attention").gameObject;
		GameObject attentionObj = Attention.transform.Find("Text").gameObject;
		attentionObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferAlert_TransferID");

		// 譲渡コード発行期限テキスト
		GameObject CodeLimitText = TransferPublishIdConfirmBox.transform.Find("CodeLimit").gameObject;
		GameObject codeLimitLabelObj = CodeLimitText.transform.Find("Text").gameObject;
		codeLimitLabelObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("TransferCodeLimit");

		// 譲渡コードテキスト.決定ボタン
		GameObject SubmitBtn = TransferPublishIdConfirmBox.transform.Find("SubmitBtn").gameObject;
		GameObject submitBtnObj = SubmitBtn.transform.Find("Text").gameObject;
		submitBtnObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("OK");

		/* 画像設定 */
		// 譲渡コードテキスト.背景
		sprite = null;
		// Unlike the navigation sprites, these are assigned without a null check, so a missing
		// asset clears the image.
		sprite = ui.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_StripePanel_LL_Background"));
		TransferPublishIdConfirmBox.GetComponent<Image>().sprite = sprite;

		// 譲渡コードテキスト.決定ボタン.背景
		sprite = null;
		sprite = ui.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Dialog_Button_Yes"));
		SubmitBtn.GetComponent<Image>().sprite = sprite;
		
		sprite = null;
		// One sprite is shared by all three value backgrounds below.
		sprite = ui.LoadAsset<Sprite>(string.Format("{0}.png", "Player_Detail_CommentEdit_Background"));

		// 譲渡コードテキスト.パスワード
		Password.transform.Find("Background").gameObject.GetComponent<Image>().sprite = sprite;
		Code.transform.Find("Background").gameObject.GetComponent<Image>().sprite = sprite;
		CodeLimit.transform.Find("Background").gameObject.GetComponent<Image>().sprite = sprite;
	}

	/// <summary>
	/// 戻るボタン
	/// </summary>
	public void OnBackButtonClick() {
		isBackButton = true;
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		// Only the phase changes here; the page switch itself happens later in Update's HIDE case.
		ePhase = E_PHASE.ACT_OUT;
	}

	/// <summary>
	/// 決定ボタン
	/// </summary>
	public void OnConfirmButtonClick() {
		isTransferPublishIdConfirm = true;
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		ePhase = E_PHASE.ACT_OUT;
	}
}
