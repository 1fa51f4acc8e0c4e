/*
 * Runs the home scene as a state machine that Update advances one step per frame. SETUP loads the
 * saved user status and home avatar rows, requests the background list and two asset bundles, and
 * waits until both API managers are idle. It then places the avatars, fills the header, opens
 * MY_PAGE and asks the server for login bonuses. In DRAW, changePage starts a page swap that
 * _updatePage carries out over several frames: the old page hides and is destroyed, then the next
 * prefab from PAGE_NAME is instantiated and told to draw. Bonus dialogs are queued and shown one
 * at a time, and setNextScene fades out before changing scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ホーム: マイページと各メニューのページを切り替えるシーン
/// </summary>
public class Home : SceneBase
{
	/** ページ */
	public enum E_PAGE
	{
		/// <summary>
		/// Order matters: _loadPage uses (int)page as the index into PAGE_NAME, so NONE is 0 with
		/// the empty name and, for example, CAMPAIGN is 45 and loads the "Campaign" prefab.
		/// </summary>
		NONE = 0,
		MY_PAGE,
		QUEST_AREA_SELECT,
		QUEST_STAGE_SELECT,
		CARD_MENU,
		CARD_LIST,
		CARD_LIMIT,
		CARD_BOX_EXPAND,
		CARD_BOX_EXPAND_CONFIRM,
		DECK_EDIT,
		AVATAR_MENU,
		AVATAR_CHANGE,
		AVATAR_CHARACTER_CHANGE,
		AVATAR_BOX_EXPAND,
		AVATAR_BOX_EXPAND_CONFIRM,
		GACHA_MENU,
		GACHA,
		GACHA_DETAIL,
		BOX_GACHA_DETAIL,
		LIMITED_GACHA_TICKET_LIST,
		MIKUCOIN_SHOP,
		PRESENT_BOX,
		EXCHANGE,
		MISSION_LIST,
		ITEM_LIST,
		FRIEND_MENU,
		FRIEND_LIST,
		FRIEND_SEARCH,
		FRIEND_INFO,
		PVP_MENU,
		PVP_DECK_EDIT,
		RAID_MENU,
		RAID_DETAIL,
		RAID_DECK_EDIT,
		BGM_SETTING,
		/// <summary>
		/// Prefab names need not match member names: SETTING (35) loads "SoundSetting" and
		/// PROFILE_EDIT_NAME (38) loads "UserNameChange".
		/// </summary>
		SETTING,
		PERFORMANCE_SETTING,
		PROFILE,
		PROFILE_EDIT_NAME,
		PROFILE_EDIT_MESSAGE,
		TRANSFER_MENU,
		TRANSFER_PUBLISH_ID,
		TRANSFER_PUBLISH_ID_CONFIRM,
		TRANSFER_INPUT_ID,
		TRANSFER_CONFIRM,
		CAMPAIGN,
		PURCHASE_HISTORY,
		/// <summary>
		/// HELP through CREDIT (47 to 50) map to the four empty names at the end of PAGE_NAME.
		/// </summary>
		HELP,
		POLICY,
		INQUIRY,
		CREDIT,

		/// <summary>
		/// MAX is 51, the number of entries in PAGE_NAME; it is a count, not a page.
		/// </summary>
		MAX,
	}

	/** 背景の種別 */
	public enum E_BG_TYPE
	{
		/// <summary>
		/// _loadPage picks one of these for only a few pages; a page with no case there leaves the
		/// background as it was.
		/// </summary>
		MY_PAGE,
		PVP_TOP,
		QUEST,
		GACHA,
		BOX_GACHA,
	}

	/// <summary>
	/// Update runs only the current phase each frame: SETUP until setup completes, then DRAW;
	/// FADE_OUT is entered only through setNextScene.
	/// </summary>
	private enum E_PHASE
	{
		SETUP,
		DRAW,
		FADE_OUT,
	}

	/// <summary>
	/// Each step takes one frame except RESOURCE, which repeats until the background and asset
	/// bundle requests have finished.
	/// </summary>
	private enum E_SUB_PHASE_SETUP
	{
		LOCAL_DATA,
		ASSET_BUNDLE,
		RESOURCE,
		COMPLETE,
	}

	/// <summary>
	/// changePage sets DELETE; DELETE, LOAD and DRAW_WAIT each advance once their work is done,
	/// while NONE (before the first changePage) and DRAW do nothing in _updatePage.
	/// </summary>
	private enum E_SUB_PHASE_PAGE
	{
		NONE,
		DELETE,
		LOAD,
		DRAW_WAIT,
		DRAW,
	}

	// ページプレハブパス
	private const string PAGE_PREFAB_PATH = "Graphics/Home/Prefab/";
	// ページ名 (E_PAGE の順; 名前のないものはページでなくウェブ表示)
	private static readonly string[] PAGE_NAME =
	{
		string.Empty,
		"MyPage", "QuestAreaSelect", "QuestStageSelect",
		"CardMenu", "CardList", "CardLimitBreak", "CardBoxExpand", "CardBoxExpandConfirm", "DeckEdit",
		"AvatarMenu", "AvatarChange", "AvatarCharacterChange", "AvatarBoxExpand", "AvatarBoxExpandConfirm",
		"GachaMenu", "Gacha", "GachaDetail", "BoxGachaDetail", "LimitedGachaTicketList", "MikucoinShop",
		"PresentBox", "Exchange", "MissionList", "ItemList",
		"FriendMenu", "FriendList", "FriendSearch", "FriendInfo",
		"PvPMenu", "PvPDeckEdit", "RaidMenu", "RaidDetails", "RaidDeckEdit",
		"BGMSetting", "SoundSetting", "PerformanceSetting", "ProfileSetting", "UserNameChange", "ProfileEdit",
		"TransferMenu", "TransferPublishId", "TransferPublishIdConfirm", "TransferInputId", "TransferConfirm",
		"Campaign", "PurchaseHistory",
		string.Empty, string.Empty, string.Empty, string.Empty,
	};

	// ヘッダーの表示位置と隠れた位置
	private static readonly Vector2 HEADER_POS_DRAW = new Vector2(0f, -110f);
	/// <summary>
	/// setHeaderUI(false) moves the header to this anchored position instead of deactivating it.
	/// </summary>
	private static readonly Vector2 HEADER_POS_HIDE = new Vector2(0f, 500f);

	// 背景
	public MC_HomeBg cHomeBg;
	// マイページのアバター
	public MC_HomeAvatar cHomeAvatar;
	// フッター
	public Footer cFooter;
	// マイページに戻ったときにアバターを読み直す
	public bool bReloadAvatar;
	// クエストのBGMを再生中
	public bool isPlayQuestBGM;

	private E_PHASE ePhase;
	private E_SUB_PHASE_SETUP eSubPhaseSetup;
	private E_SUB_PHASE_PAGE eSubPhasePage;
	/// <summary>
	/// Scene that Update switches to once the fade started by setNextScene has ended.
	/// </summary>
	private MC_GameMain.E_SCENE eNextScene;

	/// <summary>
	/// Page currently loaded; it still names the outgoing page while a swap is in DELETE or LOAD.
	/// </summary>
	private E_PAGE ePage;
	/// <summary>
	/// Set in _loadPage to the page loaded before the current one; NONE after the first load.
	/// </summary>
	private E_PAGE ePrevPage;
	/// <summary>
	/// Pending target of changePage, reset to NONE once loaded; a second changePage before then
	/// replaces it.
	/// </summary>
	private E_PAGE eNextPage;
	/// <summary>
	/// Reset to the loaded page on each load; setActivePage can override it in between.
	/// </summary>
	private E_PAGE eActivePage;
	/// <summary>
	/// Handed to the new page's setParam, then cleared.
	/// </summary>
	private Dictionary<string, object> dicNextParam;
	/// <summary>
	/// Instance of the current page prefab; null until the first load.
	/// </summary>
	private GameObject goPage;

	private GameObject goHeader;
	private GameObject goMenuBtn;

	// 開始時に順に出すダイアログ (プレハブ名, フラグ名)
	private Queue<KeyValuePair<string, string>> queDialog;
	// ボーナスを確認中
	private bool bDialogCheck;
	// 表示中のダイアログ
	private string sDialog;

	private void Awake()
	{
		setup();

		ePhase = E_PHASE.SETUP;
		eSubPhaseSetup = E_SUB_PHASE_SETUP.LOCAL_DATA;
		eSubPhasePage = E_SUB_PHASE_PAGE.NONE;
		queDialog = new Queue<KeyValuePair<string, string>>();
		// Keeps isDialogEnd false until the login bonus check has answered.
		bDialogCheck = true;
	}

	/// <summary>
	/// Finds the header, menu button and footer by name and creates the background and avatar
	/// helpers that Update uses.
	/// </summary>
	private void Start()
	{
		GameObject goCanvasBg = GameObject.Find("BG_Canvas");
		// Puts the background canvas in screen-space-camera mode on Back_Camera, 14 units away, at
		// sorting order 0.
		goCanvasBg.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		goCanvasBg.GetComponent<Canvas>().worldCamera = GameObject.Find("Back_Camera").GetComponent<Camera>();
		goCanvasBg.GetComponent<Canvas>().planeDistance = 14.0f;
		goCanvasBg.GetComponent<Canvas>().sortingOrder = 0;

		goHeader = GameObject.Find("Header");
		goMenuBtn = goHeader.transform.Find("MenuBtn").gameObject;
		cFooter = GameObject.Find("Footer").GetComponent<Footer>();

		cHomeBg = new MC_HomeBg();
		cHomeBg.init();
		cHomeAvatar = new MC_HomeAvatar();
		cHomeAvatar.setup();
	}

	private void Update()
	{
		switch (ePhase)
		{
		case E_PHASE.SETUP:
			_updateSetup();
			break;
		case E_PHASE.DRAW:
			_updatePage();
			// Background and avatars are updated only once setup is done.
			cHomeBg.update();
			cHomeAvatar.update();
			break;
		case E_PHASE.FADE_OUT:
			// Checks each frame and asks MC_GameMain to change scene only after the fade out has
			// ended.
			if (!Singleton<MC_Loading>.getInstance.isFade())
			{
				Singleton<MC_GameMain>.getInstance.changeScene(eNextScene);
			}
			break;
		}
	}

	private void _updateSetup()
	{
		switch (eSubPhaseSetup)
		{
		case E_SUB_PHASE_SETUP.LOCAL_DATA:
			MC_User.loadUserStatus();
			Singleton<MC_GameData>.getInstance.listL_UserAvatarHome = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_HOME>();
			// The background list request is sent without waiting; RESOURCE waits for it.
			Singleton<MC_ApiMng>.getInstance.createApi("GetBackgroundListAPI", new GetBackgroundListAPI(_onGetBackgroundList));
			Singleton<MC_ApiMng>.getInstance.request("GetBackgroundListAPI");
			eSubPhaseSetup = E_SUB_PHASE_SETUP.ASSET_BUNDLE;
			break;
		case E_SUB_PHASE_SETUP.ASSET_BUNDLE:
			// Both keys must exist in dicM_AssetBundleList2 or the indexer throws
			// KeyNotFoundException; each request is named after its bundle so the two names
			// differ.
			foreach (string sKey in new[] { "uiparts", "common" })
			{
				M_ASSET_BUNDLE_LIST_2 asset = Singleton<MC_GameData>.getInstance.dicM_AssetBundleList2[sKey];
				Singleton<MC_ApiAssetMng>.getInstance.createApi("GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME, new GetAssetBundleAPI(asset, _onGetAssetBundle));
				Singleton<MC_ApiAssetMng>.getInstance.request("GetAssetBundleAPI_" + asset.ASSET_BUNDLE_NAME);
			}
			eSubPhaseSetup = E_SUB_PHASE_SETUP.RESOURCE;
			break;
		case E_SUB_PHASE_SETUP.RESOURCE:
			// 背景とアセットバンドルの取得待ち
			if (Singleton<MC_ApiMng>.getInstance.isConnect() || Singleton<MC_ApiAssetMng>.getInstance.isConnect())
			{
				// Stays in RESOURCE and checks again next frame.
				return;
			}
			// By here the background list and both bundles have answered, whether or not they
			// succeeded.
			cHomeBg.setup();
			_loadAvatar();
			// Fills the header from the status loaded in LOCAL_DATA.
			UpdateUserStatus();
			eSubPhaseSetup = E_SUB_PHASE_SETUP.COMPLETE;
			break;
		case E_SUB_PHASE_SETUP.COMPLETE:
			// With no page yet, the first DRAW frame skips the hide wait and goes straight to
			// loading MY_PAGE.
			changePage(E_PAGE.MY_PAGE);
			// ログインボーナスを確認してから開始時のダイアログを出す
			Singleton<MC_ApiMng>.getInstance.createApi("CheckAllLoginBonusAPI", new CheckAllLoginBonusAPI(_onCheckAllLoginBonus));
			Singleton<MC_ApiMng>.getInstance.request("CheckAllLoginBonusAPI");
			ePhase = E_PHASE.DRAW;
			break;
		}
	}

	private void _onGetBackgroundList(bool bConnect)
	{
		if (bConnect)
		{
			// On a failed request the background stays unchanged.
			cHomeBg.setBg(Singleton<MC_GameMaster>.getInstance.nBgId);
		}
	}

	private void _onGetAssetBundle(string sKey, AssetBundle assetBundle)
	{
		if (null == assetBundle)
		{
			// A missing bundle is only logged; setup goes on.
			Debug.Log("ASSET BUNDLE NULL ERROR : " + sKey);
		}
	}

	// ホームに置いたアバターを並べ直す
	private void _loadAvatar()
	{
		// Clears the current avatars, then adds one per home row whose CHARACTER_ID matches an
		// owned avatar, passing the row index. With three rows and no owned match for the second,
		// addChara gets indexes 0 and 2.
		cHomeAvatar.removeAll(false);
		List<L_USER_AVATAR_HOME> listHome = Singleton<MC_GameData>.getInstance.listL_UserAvatarHome;
		for (int i = 0; i < listHome.Count; i++)
		{
			L_USER_AVATAR cL_Avatar = Singleton<MC_GameData>.getInstance.listL_UserAvatar.Find(avatar => avatar.CHARACTER_ID == listHome[i].CHARACTER_ID);
			if (null != cL_Avatar)
			{
				cHomeAvatar.addChara(cL_Avatar, i);
			}
		}
		// setPos_All runs whenever there are home rows, even if none of them matched an owned
		// avatar.
		if (0 < listHome.Count)
		{
			cHomeAvatar.setPos_All();
		}
	}

	//--------------------------------------------------------------
	// ページ
	//--------------------------------------------------------------
	private void _updatePage()
	{
		switch (eSubPhasePage)
		{
		case E_SUB_PHASE_PAGE.DELETE:
			// 今のページが退場し終わるまで待つ
			if (goPage)
			{
				// Waits each frame until the page hidden by changePage reports that its exit has
				// ended.
				if (!goPage.GetComponent<PageBase>().isEndComplete())
				{
					return;
				}
				Destroy(goPage);
			}
			// With no page (the first swap), the sub-phase goes straight to LOAD.
			eSubPhasePage = E_SUB_PHASE_PAGE.LOAD;
			break;
		case E_SUB_PHASE_PAGE.LOAD:
			_loadPage();
			eSubPhasePage = E_SUB_PHASE_PAGE.DRAW_WAIT;
			break;
		case E_SUB_PHASE_PAGE.DRAW_WAIT:
			// drawParts runs one frame after the prefab was instantiated.
			goPage.GetComponent<PageBase>().drawParts();
			eSubPhasePage = E_SUB_PHASE_PAGE.DRAW;
			break;
		}
	}

	private void _loadPage()
	{
		string sName = PAGE_NAME[(int)eNextPage];
		// The prefab is loaded by name, instantiated, then unloaded from ResourceMng once the copy
		// exists.
		UnityEngine.Object prefab = SingletonMono<ResourceMng>.getInstance.load(sName, PAGE_PREFAB_PATH + sName);
		goPage = Instantiate(prefab) as GameObject;
		goPage.transform.SetParent(goLayout.transform);
		// Unit scale with a zero sizeDelta and a zero anchored position makes the page rect match
		// its anchors inside the layout.
		goPage.GetComponent<RectTransform>().localScale = Vector3.one;
		goPage.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
		goPage.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		// Parameters reach the page before drawParts runs on the next frame.
		goPage.GetComponent<PageBase>().setParam(dicNextParam);
		SingletonMono<ResourceMng>.getInstance.unload(sName);

		// マイページを離れるときはアバターを隠し、戻るときに出す
		if (E_PAGE.MY_PAGE == ePage)
		{
			// ePage still names the page being left at this point.
			cHomeAvatar.hide_all();
		}
		// Order matters: ePrevPage takes the outgoing page before ePage is overwritten.
		ePrevPage = ePage;
		ePage = eActivePage = eNextPage;
		eNextPage = E_PAGE.NONE;
		dicNextParam = null;

		switch (ePage)
		{
		case E_PAGE.MY_PAGE:
			cHomeBg.changeBgMenu(E_BG_TYPE.MY_PAGE);
			if (bReloadAvatar)
			{
				// Cleared here, so a request to rebuild the avatars is honoured only once.
				bReloadAvatar = false;
				_loadAvatar();
			}
			cHomeAvatar.drawReturn();
			cHomeAvatar.drawMelopy();
			break;
		case E_PAGE.QUEST_AREA_SELECT:
		case E_PAGE.QUEST_STAGE_SELECT:
			cHomeBg.changeBgMenu(E_BG_TYPE.QUEST);
			break;
		case E_PAGE.GACHA_MENU:
		case E_PAGE.GACHA:
		case E_PAGE.GACHA_DETAIL:
			cHomeBg.changeBgMenu(E_BG_TYPE.GACHA);
			break;
		case E_PAGE.BOX_GACHA_DETAIL:
			cHomeBg.changeBgMenu(E_BG_TYPE.BOX_GACHA);
			break;
		case E_PAGE.PVP_MENU:
			cHomeBg.changeBgMenu(E_BG_TYPE.PVP_TOP);
			break;
		}
	}

	/// <summary>ページの変更: 今のページが退場してから次のページを読み込む</summary>
	public void changePage(E_PAGE ePage, Dictionary<string, object> dicParam = null)
	{
		// Only starts the swap; a second call before LOAD replaces the target and parameters, so
		// only the last request is loaded.
		if (goPage)
		{
			goPage.GetComponent<PageBase>().hideParts();
		}
		eNextPage = ePage;
		dicNextParam = dicParam;
		eSubPhasePage = E_SUB_PHASE_PAGE.DELETE;
	}

	/// <summary>ページの表示が終わっているか</summary>
	public bool isPageDrawComplete()
	{
		// False during a swap and before the first page is drawn.
		return E_SUB_PHASE_PAGE.DRAW == eSubPhasePage;
	}

	/// <summary>ひとつ前のページ</summary>
	public E_PAGE getPrevPage()
	{
		return ePrevPage;
	}

	/// <summary>メニューの上でどのページにいるか (ページの変更で変わる)</summary>
	public void setActivePage(E_PAGE ePage)
	{
		// Lasts until the next page load resets it.
		eActivePage = ePage;
	}

	public E_PAGE getActivePage()
	{
		return eActivePage;
	}

	/// <summary>シーンの変更</summary>
	public void setNextScene(MC_GameMain.E_SCENE eScene)
	{
		// From here Update stops running pages, background and avatars.
		Singleton<MC_Loading>.getInstance.startFadeOut();
		eNextScene = eScene;
		ePhase = E_PHASE.FADE_OUT;
	}

	/// <summary>クエストへ出発</summary>
	public void cbTouchStart()
	{
		setNextScene(MC_GameMain.E_SCENE.QUEST);
	}

	/// <summary>ボタンのSE (ページの切り替え中は bForce の時だけ)</summary>
	public void playSe_Button(bool bForce = false)
	{
		// Ignored during a page swap unless bForce is true.
		if (bForce || isPageDrawComplete())
		{
			Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK");
		}
	}

	/// <summary>チュートリアルのナビゲーション</summary>
	public void drawTutorialNavi(string sSceneName)
	{
		Singleton<MC_Navigation>.getInstance.drawNavigation(sSceneName, string.Empty, false);
	}

	/// <summary>ヘッダーとフッターを除いた画面を保存する</summary>
	public IEnumerator createScreenShot()
	{
		// Must run as a coroutine: the header is moved away and the footer disabled so that the
		// frame captured after WaitForEndOfFrame shows neither.
		setHeaderUI(false);
		cFooter.gameObject.SetActive(false);
		yield return new WaitForEndOfFrame();
		// The file name is ScreenShot_ plus the server time as yyyyMMddHHmmss, in the persistent
		// data folder.
		GX_ScreenShot.saveCaptcha(Path.Combine(Application.persistentDataPath, "ScreenShot_" + MC_Clock.getServerTime().ToString("yyyyMMddHHmmss") + ".png"));
		// Waits one more frame before restoring the footer and the header.
		yield return new WaitForEndOfFrame();
		cFooter.gameObject.SetActive(true);
		setHeaderUI(true);
	}

	//--------------------------------------------------------------
	// ヘッダー
	//--------------------------------------------------------------
	public void setHeaderUI(bool bDraw)
	{
		goHeader.GetComponent<RectTransform>().anchoredPosition = bDraw ? HEADER_POS_DRAW : HEADER_POS_HIDE;
	}

	public void setEnableMenuBtn(bool bEnable)
	{
		goMenuBtn.GetComponent<Button>().interactable = bEnable;
	}

	/// <summary>ヘッダーにユーザーの状態を出す</summary>
	public void UpdateUserStatus()
	{
		U_STATUS cU_Status = Singleton<MC_GameData>.getInstance.cU_Status;
		// Each value is found by its child path under the header.
		goHeader.transform.Find("Name").GetComponent<Text>().text = cU_Status.USER_NAME;
		goHeader.transform.Find("Lv/Level").GetComponent<Text>().text = cU_Status.LV.ToString();
		goHeader.transform.Find("ExpBar").GetComponent<Slider>().value = MC_User.GatProgressValue(cU_Status.EXP, cU_Status.END_EXP);
		goHeader.transform.Find("Stone/Value").GetComponent<Text>().text = MC_User.GetUserStone().ToString();
		goHeader.transform.Find("Gold/Value").GetComponent<Text>().text = cU_Status.GOLD.ToString();
		SetStaminaBarUpdates(cU_Status.STM, cU_Status.STM_MAX);
	}

	public void SetStaminaBarUpdates(int nStamina, int nStaminaMax)
	{
		Transform staminaBar = goHeader.transform.Find("StaminaBar");
		// The bar value is capped at the maximum but the text is not: 120 of 100 gives a full bar
		// and the text 120/100.
		staminaBar.GetComponent<Slider>().value = MC_User.GatProgressValue(Math.Min(nStamina, nStaminaMax), nStaminaMax);
		staminaBar.Find("Value").GetComponent<Text>().text = nStamina + "/" + nStaminaMax;
	}

	//--------------------------------------------------------------
	// 開始時のダイアログ (ボーナス)
	//--------------------------------------------------------------
	private void _onCheckAllLoginBonus(bool bConnect)
	{
		MC_GameMaster cMaster = Singleton<MC_GameMaster>.getInstance;
		if (bConnect)
		{
			// The enqueue order sets the display order: rookie, comeback, login, then payment
			// bonus.
			_addDialog("Win_RookieBonus", "RookieBonusFlag", 0 < cMaster.nRookieBonusLoginCount);
			_addDialog("Win_ComebackBonus", "ComebackBonusFlag", 0 < cMaster.nComebackBonusLoginCount);
			// The login dialog gets 7daysBonusFlag instead of LoginBonusFlag when
			// bLoginBonusIs7days is set.
			_addDialog("Win_LoginBonus", cMaster.bLoginBonusIs7days ? "7daysBonusFlag" : "LoginBonusFlag", 0 < cMaster.nLoginBonusLoginCount);
			// The payment dialog also needs nLoginBonusEnabled to equal 1.
			_addDialog("Win_PaymentLoginBonus", "PaymentLoginBonusFlag", 0 < cMaster.nPaymentLoginBonusLoginCount && 1 == cMaster.nLoginBonusEnabled);
		}
		// Cleared even after a failed request, so isDialogEnd turns true as soon as the queue is
		// empty.
		bDialogCheck = false;
		_nextDialog();
	}

	private void _addDialog(string sName, string sFlag, bool bDraw)
	{
		if (bDraw)
		{
			queDialog.Enqueue(new KeyValuePair<string, string>(sName, sFlag));
		}
	}

	// 次のダイアログを出す (なければ終わり)
	private void _nextDialog()
	{
		// sDialog stays null when the queue is empty, which isDialogEnd reads as finished.
		sDialog = null;
		if (0 == queDialog.Count)
		{
			return;
		}
		KeyValuePair<string, string> dialog = queDialog.Dequeue();
		sDialog = dialog.Key;
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		// The dialog receives its flag name as the key with the value "True".
		dicParam.Add(dialog.Value, "True");
		Singleton<MC_WindowMng>.getInstance.addLoadPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, dialog.Key, "Graphics/Common/Prefab/", dicParam);
	}

	/// <summary>開始時のダイアログがすべて閉じたか</summary>
	public bool isDialogEnd()
	{
		// True only after the bonus check has answered and no dialog is open.
		return !bDialogCheck && null == sDialog;
	}

	/// <summary>
	/// Each close callback just shows the next queued dialog, whichever dialog closed.
	/// </summary>
	public void _onCloseLoginBonus() { _nextDialog(); }
	public void _onCloseRookieBonus() { _nextDialog(); }
	public void _onCloseComebackBonus() { _nextDialog(); }
	public void _onClosePaymentLoginBonus() { _nextDialog(); }
	public void _onClosePresentReserved() { _nextDialog(); }
	public void _onCloseWebView() { _nextDialog(); }
}
