/*
 * Runs the account-transfer screen, where a single page switches among five boxes (intro, code
 * input, confirm, publish and issued code) by toggling SetActive. Awake finds the boxes by name.
 * Update moves from ACT_IN to WAIT to DRAW, building the scene once at WAIT so that the publish
 * box shows first. Publishing checks the password, stores it in MC_GameMaster and calls
 * PublishUserTransferAPI, whose callback fills the issued-code box from local U_TRANSFER data.
 * Sending a code checks the input and calls ConfirmUserTransferAPI; a valid record saves the code
 * and password, which StartUserTransferAPI later reads, and its success opens a window that resets
 * IDs and quits.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class TransferTitleMenu : PageBase {
	// 譲渡コード用変数宣言
	private GameObject goTransferBox;
	/// <summary>
	/// These box references come from Awake and are toggled by every handler below; InitializeScene
	/// sets their starting visibility.
	/// </summary>
	private GameObject goTranferConfirmBox;
	private GameObject goTransferInputBox;
	private GameObject goTransferPublishBox;
	private GameObject goTransferPublishIdConfirmBox;
	/// <summary>
	/// InitializeScene points this at the publish box's InputField, and OnClickPublishButton reads
	/// its text, so the scene must be built before publishing.
	/// </summary>
	public GameObject TransferPassword {get; set;}
	/// <summary>
	/// The code input field in the input box, read both when sending and again inside
	/// _onConfirmUserTransferAPI.
	/// </summary>
	private GameObject codeText;
	private GameObject passwordText;

	/// <summary>
	/// Once InitializeScene runs, this holds the same object as goTransferInputBox.
	/// </summary>
	private GameObject transferInputBox;

	/// <summary>
	/// Set true in Awake and never changed in this class, so the HIDE phase always deactivates the
	/// page once animations finish.
	/// </summary>
	bool isTop = true;

	/// <summary>
	/// アウェイク
	/// </summary>
	void Awake() {
		// GameObject.Find returns only active objects, so these lookups run in Awake, before
		// InitializeScene deactivates most of the boxes.
		goTransferBox = GameObject.Find("TransferBox");
		goTranferConfirmBox = GameObject.Find("TransferConfirmBox");
		goTransferInputBox = GameObject.Find("TransferInputBox");
		goTransferPublishBox = GameObject.Find("TransferPublishBox");
		goTransferPublishIdConfirmBox = GameObject.Find("TransferPublishIdConfirmBox");
		isTop = true;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	void Start() {
		if (listUiParts == null)
			listUiParts = new List<GameObject>();

		MC_Master.actAllGameObject(gameObject, (GameObject go) =>
		{
			// Only objects with MC_DrawStyle are registered as parts and hidden until the page
			// animates in.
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
			// ACT_IN lasts a single frame here: updateActIn runs once and the phase moves straight
			// to WAIT.
			updateActIn();
			ePhase = E_PHASE.WAIT;
			break;

		case E_PHASE.WAIT:
			// The phase becomes DRAW before building, so InitializeScene runs once and DRAW then
			// idles until a button changes the phase.
			ePhase = E_PHASE.DRAW;

			// 画面構築
			InitializeScene();

			gameObject.GetComponent<CanvasGroup>().alpha = 1f;
			break;

		case E_PHASE.DRAW:
			break;

		case E_PHASE.ACT_OUT:
			updateActOut();
			break;

		case E_PHASE.HIDE:
			if (isPartsAnimComplete()) {
				ePhase = E_PHASE.NONE;
				if (isTop == true) {
					// The page object itself is deactivated rather than handing control to another
					// page.
					gameObject.SetActive(false);
				}
			}
			break;
		}
	}

	/// <summary>
	/// 画面初期化
	/// </summary>
	public void InitializeScene() {

		// 譲渡コード
		// 説明文
		GameObject TransferBox = gameObject.transform.Find("TransferBox").gameObject;
		// The text block is filled only when "Message_Transfer" resolves to non-null; the input
		// resets and box visibility below run either way.
		if (Singleton<MC_CommonText>.getInstance.Get("Message_Transfer") != null)
		{
			GameObject TransferMessage = TransferBox.transform.Find("TransferMessage").gameObject;
			GameObject message = TransferMessage.transform.Find("Text").gameObject;
			Text messageText = message.gameObject.GetComponent<Text>();
			messageText.text = Singleton<MC_CommonText>.getInstance.Get("Message_Transfer");

			// 「譲渡」ボタンの説明文
			GameObject HelpBtn = TransferBox.transform.Find("HelpBtn").gameObject;
			GameObject helpBtnObj = HelpBtn.transform.Find("Text").gameObject;
			Text helpBtnText = helpBtnObj.gameObject.GetComponent<Text>();
			helpBtnText.text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferDetailButton");

			// 「ID発行」ボタン
			GameObject IDBtn = TransferBox.transform.Find("IDBtn").gameObject;
			GameObject idBtnObj = IDBtn.transform.Find("Text").gameObject;
			Text idBtnText = idBtnObj.gameObject.GetComponent<Text>();
			idBtnText.text = Singleton<MC_CommonText>.getInstance.Get("TransferID");

			// 「譲渡」ボタン
			GameObject TransferBtn = TransferBox.transform.Find("TransferBtn").gameObject;
			GameObject transferBtnObj = TransferBtn.transform.Find("Text").gameObject;
			Text transferBtnText = transferBtnObj.gameObject.GetComponent<Text>();
			transferBtnText.text = Singleton<MC_CommonText>.getInstance.Get("Transfer");

			// 「決定」ボタン
			GameObject SubmitBtn = goTransferPublishBox.transform.Find("SubmitBtn").gameObject;
			GameObject submitBtnObj = SubmitBtn.transform.Find("Text").gameObject;
			Text submitBtnObjText = submitBtnObj.gameObject.GetComponent<Text>();
			submitBtnObjText.text = Singleton<MC_CommonText>.getInstance.Get("Publish");

			// テキストフィールド
			// 説明文
			GameObject transferPublishBoxTitle = goTransferPublishBox.transform.Find("Title").gameObject;
			GameObject transferPublishTitleObj = transferPublishBoxTitle.transform.Find("Text").gameObject;
			Text transferPublishTitleObjText = transferPublishTitleObj.gameObject.GetComponent<Text>();
			transferPublishTitleObjText.text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferPublish1");

			// 注意事項
			GameObject attention = goTransferPublishBox.transform.Find("Attention").gameObject;
			GameObject attentionObj = attention.transform.Find("Text").gameObject;
			Text attentionText = attentionObj.gameObject.GetComponent<Text>();
			attentionText.text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferPublish2");

			// 注意事項（利用について）
			GameObject caution = goTransferPublishBox.transform.Find("Caution").gameObject;
			GameObject cautionObj = caution.transform.Find("Text").gameObject;
			Text cautionText = cautionObj.gameObject.GetComponent<Text>();
			cautionText.text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferAlert");
		}

		// inputfield
		TransferPassword = goTransferPublishBox.transform.Find("InputField").gameObject;
		// Both the InputField value and its Text child are cleared, so the publish box opens
		// empty.
		TransferPassword.GetComponent<InputField>().text = string.Empty;
		GameObject TransferText = TransferPassword.transform.Find("Text").gameObject;
		TransferText.GetComponent<Text>().text = string.Empty;

		// 譲渡ID入力ボックス
		transferInputBox = goTransferInputBox;
		// The code and password fields of the input box are cached here for OnClickSendButton and
		// the confirm callback.
		codeText = transferInputBox.transform.Find("InputFieldId").gameObject;			
		passwordText = transferInputBox.transform.Find("InputFieldPassword").gameObject;
		codeText.GetComponent<InputField>().text = string.Empty;
		passwordText.GetComponent<InputField>().text = string.Empty;

		// End state: only the publish box is active, and the other boxes stay hidden until a
		// handler switches them.
		goTransferBox.SetActive(false);
		goTranferConfirmBox.SetActive(false);
		goTransferInputBox.SetActive(false);
		goTransferPublishBox.SetActive(true);
		goTransferPublishIdConfirmBox.SetActive(false);
	}

	/// <summary>
	/// 戻るボタン
	/// </summary>
	public void OnBackButtonClick() {
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		ePhase = E_PHASE.ACT_OUT;
	}

	/// <summary>
	/// IDボタン
	/// </summary>
	public void OnIDButton() {
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		// Same box switch as onClickCancelButton; only the sound effect differs.
		goTransferBox.SetActive(false);
		goTransferInputBox.SetActive(true);
	}

	/// <summary>
	/// 譲渡ボタン
	/// </summary>
	public void OnTransferButton() {
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		// Moves from the publish box to the issued-code box without calling any API.
		goTransferPublishBox.SetActive(false);
		goTransferPublishIdConfirmBox.SetActive(true);
	}

	/// <summary>
	/// キャンセルボタン
	/// </summary>
	public void onClickCancelButton() {
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_Cancel");
		// Hides the intro box and shows the code input box.
		goTransferBox.SetActive(false);
		goTransferInputBox.SetActive(true);
	}

	/// <summary>
	/// キャンセルボタン
	/// </summary>
	public void OnClickCancelButton() {
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_Cancel");
		// Differs from onClickCancelButton only by case: it hides the input box and shows the
		// confirm box.
		goTransferInputBox.SetActive(false);
		goTranferConfirmBox.SetActive(true);
	}

	/// <summary>
	/// 決定ボタン
	/// </summary>
	public void OnConfirmButtonClick() {
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		goTransferPublishIdConfirmBox.SetActive(false);
		goTransferPublishBox.SetActive(true);
	}

	/// <summary>
	/// 譲渡説明ボタン
	/// </summary>
	public void OnDetailButton() {
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		// The HelpURL setting is a format string whose {0} receives sWebUrl with a trailing slash.
		var url = string.Format(Singleton<MC_CommonSetting>.getInstance.Get("HelpURL"), Singleton<MC_Config>.getInstance.sWebUrl + "/");
		Application.OpenURL(url);
	}

	/// <summary>
	/// 決定ボタン
	/// </summary>
	public void OnClickPublishButton() {
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

		// 入力値がOKか判定
		var password = TransferPassword.GetComponent<InputField>().text;
		// Accepts 6 to 12 ASCII letters or digits. For example, "abc123" passes, while "abc12"
		// (five characters) and "abc-123" fail; a failure shows Win_TransferPublish2 instead of
		// calling the API.
		if(6 <= password.Length && password.Length <= 12 &&Regex.Match(password, @"^[a-zA-Z0-9]+$").Success) {
			// The password is stored before the request; OnClickStartButton reads this same field
			// later.
			Singleton<MC_GameMaster>.getInstance.sTransferPassword = password;
			PublishUserTransferAPI api = new PublishUserTransferAPI(password, _onPublishUserTransferAPI);
			// The API is registered under a name and then requested by that same name; its
			// callback receives a connection flag.
			Singleton<MC_ApiMng>.getInstance.createApi("PublishUserTransferAPI", api);
			Singleton<MC_ApiMng>.getInstance.request("PublishUserTransferAPI");
		} else {
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(string.Empty));
			param.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_TransferPublish2"));
			param.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_TransferPublish2", param, MC_WindowMng.E_BTN_TYPE.ONE, 0, null, null, onWindowClick);
		} 
	}

	/// <summary>
	/// 決定ボタン
	/// </summary>
	public void OnClickStartButton() {
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");

		// Uses the code and password last stored in MC_GameMaster, set by
		// _onConfirmUserTransferAPI or by publishing, plus the client version.
		StartUserTransferAPI api = new StartUserTransferAPI(Singleton<MC_GameMaster>.getInstance.sTransferCode, Singleton<MC_GameMaster>.getInstance.sTransferPassword, Singleton<MC_Config>.getInstance.sVersion, _onStartUserTransferAPI);
		Singleton<MC_ApiMng>.getInstance.createApi("StartUserTransferAPI", api);
		Singleton<MC_ApiMng>.getInstance.request("StartUserTransferAPI");
	}

	/// <summary>
	/// 決定ボタン
	/// </summary>
	public void OnClickSendButton() {
		Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
        // テキストの確認
        var code = codeText.GetComponent<InputField>().text;
		var password = passwordText.GetComponent<InputField>().text;

        // Half-width and full-width spaces are removed before the emptiness check, so input made
        // only of spaces counts as blank and shows the error window.
        if (string.IsNullOrEmpty(code.Replace(" ", string.Empty).Replace("　", string.Empty)) || string.IsNullOrEmpty(password.Replace(" ", string.Empty).Replace("　", string.Empty)))
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(string.Empty));
            param.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_TransferConfirm"));
            param.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
            Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorIncorrect", param, MC_WindowMng.E_BTN_TYPE.ONE, 0, null, null, onWindowClick);
            return;
        }

        // 文字数は9で、値が0以上の数値か
		int codeValue;
		// For example, "000012345" is nine characters and parses to 12345, so it passes; "12345"
		// or "00001234a" fails and shows the same window as blank input.
		if (code.Length != 9 || !int.TryParse(code, out codeValue) || codeValue < 0) {
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(string.Empty));
			param.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_TransferConfirm"));
			param.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorIncorrect", param, MC_WindowMng.E_BTN_TYPE.ONE, 0, null, null, onWindowClick);
		} else {
			// The typed display code is converted back to a customer id before it is sent along
			// with the raw password.
			var customerId = MC_User.ConvertUserIDFromDispUserID(code).ToString();
			ConfirmUserTransferAPI api = new ConfirmUserTransferAPI(customerId, password, _onConfirmUserTransferAPI);
			Singleton<MC_ApiMng>.getInstance.createApi("ConfirmUserTransferAPI", api);
			Singleton<MC_ApiMng>.getInstance.request("ConfirmUserTransferAPI");
		}
	}

	private void _onPublishUserTransferAPI(bool bConnect)
	{
		// A failed connection returns without changing any box.
		if (!bConnect)
		{
			return;
		}

		// ここに来るときはレスポンスが正常にあった場合のみ
		goTransferPublishBox.SetActive(false);
		goTransferPublishIdConfirmBox.SetActive(true);

		// 譲渡コード情報取得
		List<U_TRANSFER> user_transfer = Singleton<MC_LocalData>.getInstance.loadData<U_TRANSFER>(null, MC_LocalData.E_CONDITION.AND);
		// The record values are filled only when loadData returns a list; the labels below are set
		// regardless.
		if (user_transfer != null)
		{
			// As with the confirm page, the display id is zero-padded to nine digits, so 12345
			// becomes "000012345".
			var transferCode = string.Format("{0:000000000}", int.Parse(MC_User.ConvertDispUserID(user_transfer[0].CUSTOMER_ID)));

			// 譲渡コード発行パスワード
			GameObject Password = goTransferPublishIdConfirmBox.transform.Find("Password").gameObject;
			GameObject passwordBackground = Password.transform.Find("Background").gameObject;
			GameObject passwordValueObj = passwordBackground.transform.Find("Text").gameObject;
			passwordValueObj.GetComponent<Text>().text = user_transfer[0].PASSWORD;

			// 譲渡コード発行コード
			GameObject Code = goTransferPublishIdConfirmBox.transform.Find("Code").gameObject;
			GameObject codeBackground = Code.transform.Find("Background").gameObject;
			GameObject codeValueObj = codeBackground.transform.Find("Text").gameObject;
			codeValueObj.GetComponent<Text>().text = transferCode;

			// 譲渡コード発行譲渡期限
			GameObject CodeLimit = goTransferPublishIdConfirmBox.transform.Find("CodeLimit").gameObject;
			GameObject codeLimitBackground = CodeLimit.transform.Find("Background").gameObject;
			GameObject codeLimitValueObj = codeLimitBackground.transform.Find("Text").gameObject;
			codeLimitValueObj.GetComponent<Text>().text = user_transfer[0].AVAILABLE_DATE;
		}

		// 譲渡コード発行説明文
		GameObject Message = goTransferPublishIdConfirmBox.transform.Find("Message").gameObject;
		GameObject messageObj = Message.transform.Find("Text").gameObject;
		messageObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferPublish3");

		// 譲渡コード発行パスワードテキスト
		GameObject PasswordText = goTransferPublishIdConfirmBox.transform.Find("Password").gameObject;
		GameObject passwordLabelObj = PasswordText.transform.Find("Text").gameObject;
		passwordLabelObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Password");

		// 譲渡コード発行コードテキスト
		GameObject CodeText = goTransferPublishIdConfirmBox.transform.Find("Code").gameObject;
		GameObject codeLabelObj = CodeText.transform.Find("Text").gameObject;
		codeLabelObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("TransferCode");

		// 譲渡コード発行注意事項
		GameObject Attention = goTransferPublishIdConfirmBox.transform.Find("Attention").gameObject;
		GameObject attentionObj = Attention.transform.Find("Text").gameObject;
		attentionObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("Message_TransferAlert_TransferID");


		// 譲渡コード発行期限テキスト
		GameObject CodeLimitText = goTransferPublishIdConfirmBox.transform.Find("CodeLimit").gameObject;
		GameObject codeLimitLabelObj = CodeLimitText.transform.Find("Text").gameObject;
		codeLimitLabelObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("TransferCodeLimit");

		// 譲渡コードテキスト.決定ボタン
		GameObject SubmitBtn = goTransferPublishIdConfirmBox.transform.Find("SubmitBtn").gameObject;
		GameObject submitBtnObj = SubmitBtn.transform.Find("Text").gameObject;
		submitBtnObj.GetComponent<Text>().text = Singleton<MC_CommonText>.getInstance.Get("OK");
	}

	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		// Dispatches on the window object's name, which matches the prefab names passed to
		// addCommonPrefab; any other name does nothing.
		switch (go.name)
		{
			case "Win_TransferQuit":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
				// Resets the stored user id to "0" and clears the UUID before returning to the
				// title scene and quitting the application.
				Singleton<MC_Config>.getInstance.sUserId = "0";
				Singleton<MC_Config>.getInstance.sUuId = string.Empty;
				Singleton<MC_WindowMng>.getInstance.closeWindow();
				Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
				Application.Quit();
				break;
			case "Win_TransferPublish2":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
				Singleton<MC_WindowMng>.getInstance.closeWindow();
				break;
			case "Win_TransferConfirm":
			case "Win_ErrorIncorrect":
				// ウィンドウを閉じる
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
				Singleton<MC_WindowMng>.getInstance.closeWindow();
				break;
		}
	}
	
	private void _onStartUserTransferAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		Dictionary<string, string> param = new Dictionary<string, string>();
		param.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(string.Empty));
		param.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_TransferExitConfirm"));
		param.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
		// Success shows Win_TransferQuit, whose button leads to the quit branch of onWindowClick.
		Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_TransferQuit", param, MC_WindowMng.E_BTN_TYPE.ONE, 0, null, null, onWindowClick);
	}

	private void _onConfirmUserTransferAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		// An empty or null list is treated as no record, and the error window is shown.
		List<U_TRANSFER> user_transfers = Singleton<MC_LocalData>.getInstance.loadData<U_TRANSFER>(null, MC_LocalData.E_CONDITION.AND);
		U_TRANSFER user_transfer = (user_transfers != null && user_transfers.Count > 0) ? user_transfers[0] : null;
		// A null record or a USER_ID of 0 counts as no transfer and shows the incorrect-input
		// window.
		if (user_transfer != null && user_transfer.USER_ID != 0)
		{
			// The input field is read again at callback time and converted to a customer id, so
			// the stored code reflects the field's contents when the response arrives.
			Singleton<MC_GameMaster>.getInstance.sTransferCode = MC_User.ConvertUserIDFromDispUserID(codeText.GetComponent<InputField>().text).ToString();
			Singleton<MC_GameMaster>.getInstance.sTransferPassword = passwordText.GetComponent<InputField>().text.ToString();
		} else {
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add(MC_WindowMng.KEY_TITLE, Singleton<MC_CommonText>.getInstance.Get(string.Empty));
			param.Add(MC_WindowMng.KEY_MESSAGE, Singleton<MC_CommonText>.getInstance.Get("Message_TransferConfirm"));
			param.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Close"));
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorIncorrect", param, MC_WindowMng.E_BTN_TYPE.ONE, 0, null, null, onWindowClick);
		}
	}
}
