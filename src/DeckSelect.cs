/*
 * Runs the deck-selection page shown before a quest starts, from loading the page to handing off
 * to the quest scene. Update's phase machine starts settingObjects, which skins the navigation
 * bar, reads the quest's stamina cost from local master data and calls setupDeck; the deck-status
 * reply runs InitLoad, which fills MC_Deck and sets DRAW. Pressing start runs OnClickQuestStart's
 * local checks, then prepareQuest, resultCheckPrepareQuest, startApi and finally moveToQuestScene,
 * each step entered from the previous request's callback. Dialog buttons come back through
 * onWindowClick, keyed by window name. ToggleButton locks and unlocks the page's inputs around
 * each request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 冒険先選択.
/// </summary>
public class DeckSelect : PageBase
{

	// デッキ選択のフッター.
	private Footer	cFooter				= null;
	/// <summary>
	/// Detail view prefab instance, created on the first card tap and then reused and re-activated
	/// for later taps.
	/// </summary>
	private GameObject CardDetailObj 	= null;
	/// <summary>
	/// Scene object found by name in Start, so it may be null; ToggleButton activates it while a
	/// request is pending and hides it again afterwards.
	/// </summary>
	private GameObject GuardObj			= null;
	/// <summary>
	/// Re-read from CardDetailObj on every card tap before ShowCardDetail is called.
	/// </summary>
	CardDetail mCardDetail;			//サポートカードステータス画面

	//-- 定数 ---
	private const string	prefabCardDetail		= "Graphics/Card/Prefab/CardDetail";
	/// <summary>
	/// Text keys below are resolved through MC_CommonText.getInstance.Get rather than shown
	/// directly.
	/// </summary>
	private const string CloseButtonLabel = "Close";
	/// <summary>
	/// Shown when MC_Deck reports that the selected deck has no leader card.
	/// </summary>
	private const string NotExistDeckLeaderCardMessage = "Message_Deck_NotExistLeaderCard";

	/// <summary>
	/// Asset bundle that supplies the navigation bar, back, option and start button sprites.
	/// </summary>
	private const string	UiAssetPath			= "uiparts";
	/// <summary>
	/// Sprite name for the start button; ".png" is appended at load time.
	/// </summary>
	private const string GotoQuestButton = "Costume_ChangeOfClothes_Button";

	private const string MessageNonStamina = "Message_NonStamina";
	private const string MessageUserStaminaError = "Message_User_StaminaError";
	private const string MessageQuestMikuCoin = "Message_QuestMikuCoin";
	private const string MessageRaidTitle = "Message_RaidTitle";
	private const string MessageRaidBeatDown = "Message_RaidBeatDown";	// 撃破されました
	private const string MessageRaidTimeOver = "Message_RaidTimeOver";	// 討伐期間が終了しました

	/// <summary>
	/// Also used as a window name, so onWindowClick has a case for this constant.
	/// </summary>
	private const string MessageQuestLimitTitle = "MessageQuestLimitTitle";		// エラー
	private const string MessageQuestLimitError = "MessageQuestLimitError";		// 回数制限に達しました

	// 選択したデッキID.
	public static int	LastSelectedDeckId		= -1;
	// 選択したPvPデッキID
	public static int	LastSelectedPvPDeckId			= -1;

	/// <summary>
	/// Set by releaseMemory: false at its start, true after two frames have passed.
	/// </summary>
	private bool isReleaseDone = false;

	/// <summary>
	/// Quest identifiers copied from UserSelectQuestInfo in settingObjects; for event quests the
	/// area, stage and quest fields hold the event id, event quest id and event quest sub id.
	/// </summary>
	private int userArea;
	private int userStage;
	private int userQuest;
	private int userQuestSubId;
    private int eventID;
    private int eventMissonID;
    private int deckId;
    private int friendId;
    private int isplay;
	/// <summary>
	/// Stamina cost from the first matching master row; if no row matches, it keeps its previous
	/// value, which is 0 on a new page.
	/// </summary>
	private int stamina;
	/// <summary>
	/// Set to 0 in settingObjects and sent to the deck-status and prepare requests.
	/// </summary>
	private int firstUserId;
	private int userRaidBossId;

	static UnityAction sharedAction = null;
	static Dictionary<string, int> sharedDictionary = null;

	// クエスト回数制限チェック用
	public static  List<QUEST_LIMIT_CHECK_DATA> questLimitCheckData = null;
	public static int questLimitFlag = 0;

	/// <summary>
	/// Blocks a second back-button page change; InitLoad resets it.
	/// </summary>
	private bool isBackButton = false;
	/// <summary>
	/// False while the deck is loading and true once InitLoad has filled MC_Deck.
	/// </summary>
	public bool isInitEnd = false;
	/// <summary>
	/// Set from the avatar-mismatch dialog; Update's HIDE case then opens the character change
	/// page.
	/// </summary>
	private bool isChangeChara = false;
	/// <summary>
	/// Set by OnClickCostumeChange; checked in HIDE only when isChangeChara is false.
	/// </summary>
	private bool isChangeAvatar = false;

	/// <summary>
	/// OnEndTap ignores footer taps while this is true; Start clears it.
	/// </summary>
	private bool isDestroy;

	/// <summary>
	/// 画面開始時に実行.
	/// </summary>
	void Start()
	{
		isDestroy = false;

        // The tap guard starts hidden so the page takes input until the first request locks it.
        GuardObj = GameObject.Find("TapGuard");
		if (GuardObj != null)
		{
			GuardObj.SetActive(false);
		}
		// フッター取得.
		cFooter = GameObject.Find("Footer").GetComponent< Footer >();
		// Footer tap callback; see OnEndTap.
		cFooter.onEndTap = OnEndTap;
		// アイコン表示.
		MC_IconConnect.getInstance.draw();

        // Walks the objects under the object named keyName; those with an MC_DrawStyle component
        // are registered through addParts and deactivated, and all others are skipped.
        MC_Master.actAllGameObject( GameObject.Find( keyName ), delegate ( GameObject go ) {
			
			if(!go.GetComponent< MC_DrawStyle >() ) return;
            
			addParts( go );
			go.SetActive( false );
		}, true);

		Home cHome = GetComponentInParent<Home>();
		// Home's menu buttons stay disabled while this page is open.
		cHome.setEnableMenuBtn(false);

		MC_Navigation.getInstance.drawNavigation("DeckSelect", string.Empty, false);
	}

	/// <summary>
	/// 破棄された時に実行.
	/// </summary>
	void OnDestroy()
	{

	}

	/// <summary>
	/// 画面更新.
	/// </summary>
	void Update()
	{
		// Phase machine: ACT_IN leads to CONNECTING, CONNECTING starts loading, and the loading
		// code moves the page on to WAIT and then DRAW.
		switch(ePhase)
		{
		case E_PHASE.CONNECTING:
			// settingObjects sets WAIT before its first yield, so this case starts only one
			// coroutine each time CONNECTING is entered.
			StartCoroutine(settingObjects());
			break;
		case E_PHASE.WAIT:
			break;
		case E_PHASE.ACT_IN:
			updateActIn();
			// The ACT_IN handling runs for a single frame, then loading begins on the next Update.
			ePhase = E_PHASE.CONNECTING;
			break;
		case E_PHASE.DRAW:
			break;
		case E_PHASE.ACT_OUT:
			updateActOut();
			break;
		case E_PHASE.HIDE:
			// Waits for the part animations to finish, then opens the page chosen by the change
			// flags; with neither flag set the phase simply becomes NONE.
			if(isPartsAnimComplete())
			{
				ePhase = E_PHASE.NONE;
				Home home= GetComponentInParent<Home>();
				if(isChangeChara)
				{
					home.changePage(Home.E_PAGE.AVATAR_CHARACTER_CHANGE, null);
					ePhase = E_PHASE.ACT_OUT;
				}
				else if(isChangeAvatar)
				{
					home.changePage(Home.E_PAGE.AVATAR_CHANGE, null);
					ePhase = E_PHASE.ACT_OUT;
				}
			}
			break;
		}
	}

	void OnEndTap(string menuname)
	{
		if (isDestroy)
		{
			return;
		}
		// Every footer tap sets the friend target mode to List, whatever the menu name is.
		MC_GameMaster.getInstance.TargetMode = FriendMode.List;
	}

	private void _updateWait()
	{
	}

	/// <summary>
	/// 画面の表示切替.
	/// </summary>
	/// <param name="isActive">表示するか.</param>
	public void SetActive(bool isActive)
	{
		// Slides the page back to the origin or off to x = 2000 over 0.2 seconds; the card detail
		// taps use this to move the page aside.
		if (isActive)
		{
			iTween.MoveTo(gameObject, new Vector3(0f, 0f, 0f), 0.2f);
		}
		else
		{
			iTween.MoveTo(gameObject, new Vector3(2000f, 0f, 0f), 0.2f);
		}
	}

	/// <summary>
	/// 画面構成処理.
	/// </summary>
	/// <returns>The objects.</returns>
	private IEnumerator settingObjects()
	{
		// Moving to WAIT first stops Update from starting this coroutine again on the next frame.
		ePhase = E_PHASE.WAIT;

		// ナビゲーションのオブジェクト参照.
		GameObject goNavigationBar = this.gameObject.transform.Find("NavigationBar").gameObject;

		// AssetBundle参照.
		AssetBundle bundle = AssetBundleMng.getInstance.getAssetBundle( UiAssetPath );

		// 背景
		var sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Background"));
		// Each sprite is replaced only when the bundle contains it; otherwise the prefab's own
		// sprite stays.
		if (sprite != null)
		{
			goNavigationBar.GetComponent<Image>().sprite = sprite;
		}

		// 戻るボタン
		var goBackButton = goNavigationBar.transform.Find("BackButton").gameObject;
		sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button_Back"));
		if (sprite != null)
		{
			goBackButton.GetComponent<Image>().sprite = sprite;
		}

		// オプションボタン
		var goOptionButton = goNavigationBar.transform.Find("OptionButton").gameObject;
		sprite = bundle.LoadAsset<Sprite>(string.Format("{0}.png", "_UI_Title_Button"));
		if (sprite != null)
		{
			goOptionButton.GetComponent<Image>().sprite = sprite;
		}

		// These fields are refreshed on every load, so a new quest selection is picked up when the
		// page reconnects.
		userArea = UserSelectQuestInfo.SelectAreaId;
		userStage = UserSelectQuestInfo.SelectStageId;
		userQuest = UserSelectQuestInfo.SelectQuestId;
		// The sub id is kept apart from the quest id and is passed to the normal quest APIs.
		userQuestSubId = UserSelectQuestInfo.SelectQuestSubId;
        friendId = UserSelectQuestInfo.SelectFriendId;
		firstUserId = 0;
		userRaidBossId = UserSelectQuestInfo.UserRaidBossId;
        isplay = 0;

        // クエスト情報取得.
        Dictionary<string, object> dicCondition = new Dictionary<string, object>();

        // Event quests look up M_EVENT_QUEST by event id, event quest id and sub id; other quests
        // look up M_QUEST by area, stage and quest id.
        if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest)
        {
            dicCondition.Add("EVENT_ID", userArea);
            dicCondition.Add("EVENT_QUEST_ID", userStage);
            dicCondition.Add("EVENT_QUEST_SUB_ID", userQuest);
            List<M_EVENT_QUEST> listM_Quest = Singleton<MC_LocalData>.getInstance.loadData<M_EVENT_QUEST>(dicCondition, MC_LocalData.E_CONDITION.AND);
            if (listM_Quest != null && listM_Quest.Count > 0)
            {
                // Only the first matching row's STM_USE is used.
                stamina = listM_Quest[0].STM_USE;
            }
        }
        else
        {
            dicCondition.Add("AREA_ID", userArea);
            dicCondition.Add("STAGE_ID", userStage);
            dicCondition.Add("QUEST_ID", userQuest);
            List<M_QUEST> listM_Quest = Singleton<MC_LocalData>.getInstance.loadData<M_QUEST>(dicCondition, MC_LocalData.E_CONDITION.AND);
            if (listM_Quest != null && listM_Quest.Count > 0)
            {
                stamina = listM_Quest[0].STM_USE;
            }
        }

        // 破棄.
        dicCondition = null;

        // クエスト開始ボタン.
        GameObject goGoToQuest = this.gameObject.transform.Find("GotoQuestButton").gameObject;
        if (goGoToQuest != null)
        {
            Image imageGoToQuest = goGoToQuest.GetComponent<Image>();
            if (imageGoToQuest != null)
            {
                AssetBundle assetBundle = AssetBundleMng.getInstance.getAssetBundle(UiAssetPath);
                Sprite spriteGoToQuest = assetBundle.LoadAsset<Sprite>(string.Format("{0}.png", GotoQuestButton));
                imageGoToQuest.sprite = spriteGoToQuest;
                imageGoToQuest.color = new Color(255f, 255f, 255f, 255f);
            }

            GameObject goGoToQuestText = goGoToQuest.transform.Find("Text").gameObject;
            if (goGoToQuestText != null)
            {
                Text textGoToQuest = goGoToQuestText.GetComponent<Text>();
                if (textGoToQuest != null)
                {
                    // 「冒険開始」.
                    textGoToQuest.text = MC_CommonText.getInstance.Get("GoToQuest");
                }
            }
        }
		// isInitEnd stays false until the deck-status request succeeds and InitLoad finishes.
		isInitEnd = false;
        setupDeck();
		// The coroutine ends here; the rest of loading continues in _onGetUserDeckStatusAPI.
		yield break;
    }

	#region 初期化
	/// <summary>
	/// 読込.
	/// </summary>
	private IEnumerator InitLoad()
	{
        // iGUIデッキリストアイコンの再設定
        StartCoroutine(this.gameObject.GetComponent<MC_Deck>().Init(
			this.gameObject.GetComponent<MC_Deck>().MainDeckId,
			Singleton<MC_LocalData>.getInstance.loadData<L_DECK_STATUS>(null, MC_LocalData.E_CONDITION.AND),
			Singleton<MC_LocalData>.getInstance.loadData<L_DECK_SPECIAL_CARD>(null, MC_LocalData.E_CONDITION.AND),
			Singleton<MC_LocalData>.getInstance.loadData<L_DECK_EVENT_SPECIAL_CARD>(null, MC_LocalData.E_CONDITION.AND)));

		this.gameObject.GetComponent<MC_Deck>().TurnOffChangeMainDeckButton();

		this.gameObject.GetComponent<MC_Deck>().SetLimitDeckCards(this.gameObject.GetComponent<MC_Deck>().SelectDeckId, false);
		this.gameObject.GetComponent<MC_Deck>().SetDeckTotalParameter();

		// The friend card's special-card flags are true only when the stored game-master values
		// equal 1.
		this.gameObject.GetComponent<MC_Deck>().SetFriendCard(UserSelectQuestInfo.SelectFriendCardData, 
            Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendSpecialCard == 1 ? true : false,
            Singleton<MC_GameMaster>.getInstance.nUserDeckStatusFriendEventSpecialCard == 1 ? true : false);

		isBackButton = false;
		isInitEnd = true;
		MC_IconConnect.getInstance.hide(false);

		// DRAW is the phase in which onClick accepts input.
		ePhase = E_PHASE.DRAW;

		yield break;
	}


    /// <summary>
    /// api実行
    /// </summary>
    private void setupDeck()
    {
        // The request takes the quest type as 1 for an event quest and 0 for any other.
        int iS_Event = (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest) ? 1 : 0;

		GetUserDeckStatusAPI api = new GetUserDeckStatusAPI(friendId, userArea, userStage, userQuest, iS_Event, userRaidBossId, firstUserId, this._onGetUserDeckStatusAPI);
        MC_ApiMng.getInstance.createApi("GetUserDeckStatusAPI", api);
        MC_ApiMng.getInstance.request("GetUserDeckStatusAPI");
    }
	#endregion


    private void prepareQuest()
	{
		// Clears quest data left in local storage by an earlier attempt before a new one is
		// prepared.
		MC_BattleMaster.removeQuestLocalData();

		// Only the event path writes an L_TEMP_PREPARE record locally before sending its prepare
		// request.
		if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest)
		{
			L_TEMP_PREPARE tempPrepare = new L_TEMP_PREPARE();

			tempPrepare.AREA_ID = userArea;
			tempPrepare.STAGE_ID = userStage;
			tempPrepare.QUEST_ID = userQuest;
			tempPrepare.DECK_ID = deckId;
			tempPrepare.FRIEND_ID = friendId;
			tempPrepare.FIRST_USER_ID = firstUserId;
			tempPrepare.USER_RAID_BOSS_ID = userRaidBossId;
			// Stores the numeric value of the QuestTypes enum, not the 1/0 flag used in setupDeck.
			tempPrepare.IS_EVENT = (int)UserSelectQuestInfo.QuestType;
			tempPrepare.USE_STAMINA = stamina;
			// クエスト進捗画面で参照するカード、衣装情報を保存
			tempPrepare.USER_CARD_CNT = Singleton<MC_GameData>.getInstance.listL_Card.Count;
			List<L_USER_AVATAR_ITEM> costumelist = new List<L_USER_AVATAR_ITEM>();
			foreach (L_USER_AVATAR_ITEM item in Singleton<MC_GameData>.getInstance.listL_UserAvatarItem)
			{
				// Counts only avatar items with STATUS 1 or 2 that belong to the current user id;
				// for example, three own items with STATUS 1, 2 and 0 give a count of 2.
				if (item.STATUS == 1 || item.STATUS == 2)
				{
					// 自分の衣装のみ数える
					if (item.USER_ID == int.Parse(Singleton<MC_Config>.getInstance.sUserId))
					{
						costumelist.Add(item);
					}
				}
			}
			tempPrepare.USER_COSTUME_CNT = costumelist.Count;

			List<L_TEMP_PREPARE> list_TempPrepare = new List<L_TEMP_PREPARE>();
			list_TempPrepare.Add(tempPrepare);
			// The one-element list goes to copyParams, and then MC_GameData's listL_TempPrepare is
			// saved to local storage.
			Singleton<MC_GameData>.getInstance.copyParams(list_TempPrepare);
			Singleton<MC_LocalData>.getInstance.saveData(Singleton<MC_GameData>.getInstance.listL_TempPrepare);

			PrepareEventQuestAPI api = new PrepareEventQuestAPI(userArea, userStage, userQuest, deckId, friendId, firstUserId, userRaidBossId, 0, this._onPrepareEventQuestAPI);
			MC_ApiMng.getInstance.createApi("PrepareEventQuestAPI", api);
			MC_ApiMng.getInstance.request("PrepareEventQuestAPI");
		}
		else
		{
			// Normal quests send the sub id and UserSelectQuestInfo.TIMEZONE, and none of the raid
			// or first-user values.
			PrepareQuestAPI api = new PrepareQuestAPI(userArea, userStage, userQuest, userQuestSubId, deckId, friendId, UserSelectQuestInfo.TIMEZONE, 0, this._onPrepareQuestAPI);
			MC_ApiMng.getInstance.createApi("PrepareQuestAPI", api);
			MC_ApiMng.getInstance.request("PrepareQuestAPI");
		}
	}

	/// <summary>
	/// クエスト準備API結果確認.
	/// </summary>
	private void resultCheckPrepareQuest()
	{
		// Reads the first U_STATUS row; paid and free stones are summed, so 10 paid and 5 free
		// give 15, which is shown in the stamina dialog and chooses its variant.
		List<U_STATUS> listU_Status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND);
		int iTotalStone = listU_Status[0].PURCHASE_STONE + listU_Status[0].FREE_STONE;

		int iQuestStatus;
		int nQuestLimit = 0;

		// 冒険開始可否チェック
		if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest)
		{
			iQuestStatus = Singleton<MC_GameMaster>.getInstance.nEventQuestStatus;
			nQuestLimit = Singleton<MC_GameMaster>.getInstance.nQuestLimitFlag;
		}
		else
		{
			iQuestStatus = Singleton<MC_GameMaster>.getInstance.nQuestStatus;
		}
		UnityAction ackLimitAction = null;

		// クエスト回数契機フラグチェック
		switch (nQuestLimit)
		{
		// 引っかからない
		case 0:
		case 1:
			break;

		// 回数制限にかかる
		case 2:
			ackLimitAction = delegate ()
			{
				MC_GameMain.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
			};
			_createErrorDialog(0,
					MC_CommonText.getInstance.Get(MessageQuestLimitTitle),
					MC_CommonText.getInstance.Get(MessageQuestLimitError), 1, ackLimitAction, null, MessageQuestLimitTitle);
			break;
		}
		// With limit flag 2 the quest status is not checked and the buttons stay locked until the
		// limit dialog is handled.
		if (nQuestLimit == 2)
		{
			return;
		}

		// 冒険開始可否チェック
		switch (iQuestStatus)
		{
		// 引っかからない
		case 0:
			startApi();
			break;

		// スタミナ不足
		case 1:
			// With any stones the dialog offers a recovery; with none it offers the shop instead.
			if (iTotalStone > 0)
			{
				Dictionary<string, string> _cDictionary = new Dictionary<string, string>();
				_cDictionary.Add(MC_WindowMng.KEY_TITLE, MC_CommonText.getInstance.Get(MessageNonStamina));
				_cDictionary.Add(MC_WindowMng.KEY_MESSAGE, MC_CommonText.getInstance.Get(MessageQuestMikuCoin, iTotalStone.ToString()));
				_cDictionary.Add(MC_WindowMng.KEY_L_BTN, MC_CommonText.getInstance.Get("Cancel"));
				_cDictionary.Add(MC_WindowMng.KEY_R_BTN, MC_CommonText.getInstance.Get("Recovery"));
				// Both dialog buttons report to onWindowClick, which tells them apart by eBtnType.
				MC_WindowMng.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
				"Win_Stm_Lack_Recovery", _cDictionary, MC_WindowMng.E_BTN_TYPE.TWO, 0.0f, onWindowClick, onWindowClick, null, null);
			}
			else
			{
				Dictionary<string, string> _cDictionary = new Dictionary<string, string>();
				_cDictionary.Add(MC_WindowMng.KEY_TITLE, MC_CommonText.getInstance.Get(MessageNonStamina));
				_cDictionary.Add(MC_WindowMng.KEY_MESSAGE, MC_CommonText.getInstance.Get(MessageQuestMikuCoin, iTotalStone.ToString()));
				_cDictionary.Add(MC_WindowMng.KEY_L_BTN, MC_CommonText.getInstance.Get("Cancel"));
				_cDictionary.Add(MC_WindowMng.KEY_R_BTN, MC_CommonText.getInstance.Get("ItemBuy"));
				MC_WindowMng.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
					"Win_Stm_Lack_Shop", _cDictionary, MC_WindowMng.E_BTN_TYPE.TWO, 0.0f, onWindowClick, onWindowClick, null, null);
			}
			// Re-enables the page behind the dialog; each dialog branch below does the same.
			ToggleButton(true);
			listU_Status = null;
			break;

		// イベント終了
		case 2:
			_createErrorDialog(0,
					MC_CommonText.getInstance.Get("EndEvent"),
					MC_CommonText.getInstance.Get("OverTimeEvent"), 1, ackLimitAction, null, "Win_EndEvent");
			ToggleButton(true);
			break;

		// レイド撃破済み.
		case 3:
			_createErrorDialog(0,
					MC_CommonText.getInstance.Get(MessageRaidTitle),
					MC_CommonText.getInstance.Get(MessageRaidBeatDown), 1, ackLimitAction, null, "Win_Message_RaidTitle");
			ToggleButton(true);
			break;

		// レイド終了(手持ちは撃破前だが時間切れの場合)
		case 4:
			_createErrorDialog(0,
					MC_CommonText.getInstance.Get(MessageRaidTitle),
					MC_CommonText.getInstance.Get(MessageRaidTimeOver), 1, ackLimitAction, null, "");
			ToggleButton(true);
			break;
		// クエスト回数制限NG
		case 5:
			_createErrorDialog(0,
					MC_CommonText.getInstance.Get(MessageQuestLimitTitle),
					MC_CommonText.getInstance.Get(MessageQuestLimitError), 1, ackLimitAction, null, "Message_QuestLimitNg");
			ToggleButton(true);
			break;
		}

	}


	/// <summary>
	/// Locks all inputs first; each failed check below opens a dialog whose handler unlocks them
	/// again. _onRecoveryUserStaminaAPI also calls this method, so every check runs again after a
	/// recovery.
	/// </summary>
	public void OnClickQuestStart()
	{
		List<U_STATUS> listU_Status = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND);
		UnityAction ack = delegate ()
		{
			ToggleButton(true);
		};

		ToggleButton(false);

		Footer cLocFooter = GameObject.Find("Footer").GetComponent<Footer>();
		cLocFooter.setButtonEnable(false);

		GameObject goNavigationBar = this.gameObject.transform.Find("NavigationBar").gameObject;
		GameObject goBackButton = goNavigationBar.transform.Find("BackButton").gameObject;
		GameObject goOptionButton = goNavigationBar.transform.Find("OptionButton").gameObject;

		goBackButton.GetComponent<Button>().interactable = false;
		goOptionButton.GetComponent<Button>().interactable = false;

		// The deck chosen here is the one prepareQuest sends.
		deckId = this.gameObject.GetComponent<MC_Deck>().SelectDeckId;

		if (!this.gameObject.GetComponent<MC_Deck>().CheckExistDeckLeaderCard(deckId))
		{
			_createErrorDialog(0, string.Empty, MC_CommonText.getInstance.Get(NotExistDeckLeaderCardMessage), 1, ack, null, "Win_ErrorQuestStart");
			return;
		}

		// Stops locally only when the cost exceeds both the maximum and the current stamina. For
		// example, a cost of 30 with max 25 and current 20 stops here, while a cost of 30 with max
		// 40 and current 20 passes and is left to the server's status 1.
		if (listU_Status != null && this.stamina > listU_Status[0].STM_MAX && this.stamina > listU_Status[0].STM)
		{
			_createErrorDialog(0,
				MC_CommonText.getInstance.Get(MessageNonStamina),
				MC_CommonText.getInstance.Get(MessageUserStaminaError), 1, ack, null, "Win_ErrorStamina");
			return;
		}

		// ステージに対応したアバターが選択されてるかどうかチェックするよ
		string _value = MC_CommonSetting.getInstance.Get("CHECK_STAGE_AVATAR_MATCH");

		// The avatar check runs only when the common setting equals "1".
		if (_value != null &&_value == "1")
		{
			CharacterType[] _eAreaCharacterTypes = UserSelectQuestInfo.AreaCharacterTypes;
			int _iCharacterId = MC_User.GetCharaId();
			bool isEquip = false;

			// Linear search for the current character id among the area's character types; an
			// empty array counts as a mismatch.
			for (int i = 0; i < _eAreaCharacterTypes.Length; i++)
			{
				if (_iCharacterId == (int)_eAreaCharacterTypes[i])
				{
					isEquip = true;
					break;
				}
			}

			if (isEquip == false)
			{
				// The footer is re-enabled before the confirmation; the deck and navigation
				// buttons stay locked until onWindowClick handles the choice.
				cLocFooter.setButtonEnable(true);

				Dictionary<string, string> _cDictionary = new Dictionary<string, string>();
				_cDictionary.Add(MC_WindowMng.KEY_TITLE, MC_CommonText.getInstance.Get("Message_CommonConfirm"));
				_cDictionary.Add(MC_WindowMng.KEY_MESSAGE, MC_CommonText.getInstance.Get("Message_ConfirmStageAvatarMatch"));
				_cDictionary.Add(MC_WindowMng.KEY_L_BTN, MC_CommonText.getInstance.Get("Message_Change"));
				_cDictionary.Add(MC_WindowMng.KEY_R_BTN, MC_CommonText.getInstance.Get("Yes"));
				MC_WindowMng.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE,
				"Win_Difference_Chara", _cDictionary, MC_WindowMng.E_BTN_TYPE.TWO, 0.0f, onWindowClick, onWindowClick, null, null);
				return;
			}
		}
		prepareQuest();
	}
	/// <summary>
	/// スタート叩く
	/// </summary>
	private void startApi()
	{
		// The event start request reads the first-user and raid-boss ids from UserSelectQuestInfo
		// directly, not from this page's fields.
		if (UserSelectQuestInfo.QuestType == QuestTypes.EventQuest)
		{
            StartEventQuestAPI api = new StartEventQuestAPI(userArea, userStage, userQuest, UserSelectQuestInfo.FirstUserId,UserSelectQuestInfo.UserRaidBossId, 0, this._onStartEventQuestAPI);
			MC_ApiMng.getInstance.createApi("StartEventQuestAPI", api);
			MC_ApiMng.getInstance.request("StartEventQuestAPI");
		}
		else
		{
			StartQuestAPI api = new StartQuestAPI(userArea, userStage, userQuest, userQuestSubId, 0, this._onStartQuestAPI);
			MC_ApiMng.getInstance.createApi("StartQuestAPI", api);
			MC_ApiMng.getInstance.request("StartQuestAPI");
		}
	}
	private IEnumerator releaseMemory()
	{
		// Yields two frames before marking the release as done.
		isReleaseDone = false;
		yield return null;
		yield return null;
		isReleaseDone = true;
	}

	private IEnumerator moveToQuestScene()
	{
		Home _cHome = GetComponentInParent<Home>();

		// スタートフラグを立てる
		List<L_TEMP_STATUS> _listL_TempStatus = Singleton<MC_LocalData>.getInstance.loadData<L_TEMP_STATUS>(null, MC_LocalData.E_CONDITION.AND);
		// With no L_TEMP_STATUS row, the start flag is not written and the transition still goes
		// ahead.
		if (_listL_TempStatus == null ||  _listL_TempStatus.Count == 0)
		{
			// ここを通ったらクエストスタートに際してのSTMが足りない
			// ただ、クエストの参加人数を変更したりしていないのでここを通ることはないハズ
		}
		else
		{
			// The updated row is stored on MC_GameData and also saved to local storage.
			_listL_TempStatus[0].QUEST_START_FLAG = 1;
			Singleton<MC_GameData>.getInstance.cL_TempStatus = _listL_TempStatus[0];
			Singleton<MC_LocalData>.getInstance.saveData<L_TEMP_STATUS>(Singleton<MC_GameData>.getInstance.cL_TempStatus);
		}

		// UIをタップされないように
		_cHome.setEnableMenuBtn(false);
		// Stops the BGM at once before the departure voice plays.
		AudioMng.getInstance.stopBGM(0f);

		{
			string _sName;
			// With no voice set for the quest, the character's "vo_departure" SE name is used,
			// with {0} filled by the lowercased character name. Either way the chosen name is
			// saved to player prefs as the quest start voice.
			if (string.IsNullOrEmpty(UserSelectQuestInfo.sStartVoice))
			{
				// キャラ毎の冒険先への出発SE
				MC_Sound.getInstance.loadPlayCharaSE("vo_departure");
				_sName = MC_GameData.getInstance.dicM_CharaSound["vo_departure"].SE_NAME;
				_sName = string.Format(_sName, MC_Def.CHARA_NAME[MC_User.GetCharaId()].ToLower());
				MC_PlayerPrefs.getInstance.setData(MC_PlayerPrefs.E_KEY.QUEST_START_VOICE, _sName);
			}
			else
			{
				// 冒険先ごとの出発ボイスが設定されてる
				// 「{0}」を入れればキャラ名を入れてくれるよ
				_sName = UserSelectQuestInfo.sStartVoice;
				// {0} is filled in only when present, so a voice name without it is used as is.
				if (0 <= _sName.IndexOf("{0}"))
				{
					_sName = string.Format(_sName, MC_Def.CHARA_NAME[MC_User.GetCharaId()].ToLower());
				}

				MC_Sound.getInstance.loadPlaySE(_sName);
				MC_PlayerPrefs.getInstance.setData(MC_PlayerPrefs.E_KEY.QUEST_START_VOICE, _sName);
			}

			// サウンドの読込中は待機
			while (MC_ApiAssetMng.getInstance.isConnect())
			{
				yield return null;
			}
		}
		// 遷移
		_cHome.cbTouchStart();
	}

	#region 画面遷移
	/// <summary>
	/// One switch for the Go button, tap guard, footer, back and option buttons. True unlocks them,
	/// and false locks them and raises the guard.
	/// </summary>
	private void ToggleButton(bool btnFlag)
	{
		if (btnFlag)
		{
			// [MC_Deck] ボタン活性
			gameObject.GetComponent<MC_Deck>().EnableGoButton();

			if (GuardObj != null)
			{
				GuardObj.SetActive(false);
			}
		}
		else
		{
			// [MC_Deck] ボタン非活性
			gameObject.GetComponent<MC_Deck>().DisableGoButton();

			if (GuardObj != null)
			{
				GuardObj.SetActive(true);
			}
		}

		Footer cLocFooter = GameObject.Find("Footer").GetComponent<Footer>();
		cLocFooter.setButtonEnable(btnFlag);

		GameObject goNavigationBar = this.gameObject.transform.Find("NavigationBar").gameObject;
		GameObject goBackButton = goNavigationBar.transform.Find("BackButton").gameObject;
		GameObject goOptionButton = goNavigationBar.transform.Find("OptionButton").gameObject;

		goBackButton.GetComponent<Button>().interactable = btnFlag;
		goOptionButton.GetComponent<Button>().interactable = btnFlag;
	}

	/// <summary>
	/// 衣装変更.
	/// </summary>
	public void OnClickCostumeChange()
	{
		// Update's HIDE case reads this flag after the page's out animation.
		isChangeAvatar = true;

		ePhase = E_PHASE.ACT_OUT;
	}

	/// <summary>
	/// 戻る.
	/// </summary>
	public void OnClickBackButton()
	{
        // Only the first press changes page; InitLoad clears the flag on the next load.
        if (!isBackButton)
        {
			isBackButton = true;
			Home cHome = GetComponentInParent<Home>();
			cHome.changePage(Home.E_PAGE.FRIEND_LIST, null);
		}
	}

	/// <summary>
	/// デッキを変更.
	/// </summary>
	public void OnClickChangeDeck()
	{

	}

	/// <summary>
	/// カードタップ時.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void onShortTapCardSprite(GameObject obj)
	{
        // A short tap slides the page out, creates the detail view under this.age.goLayout if
        // needed and shows the tapped card's data. Unlike the long tap, it does not set
        // eCardListType.
        if( obj.GetComponent<CardSprite>() != null && obj.GetComponent< CardSprite >().CardData != null )
        {
			SetActive(false);

			if (this.CardDetailObj == null)
			{
				this.CardDetailObj = (GameObject)Instantiate((GameObject)Resources.Load(prefabCardDetail));
				this.CardDetailObj.transform.SetParent(this.age.goLayout.transform);
				this.CardDetailObj.transform.localScale = Vector3.one;

				// With sizeDelta set to zero, the rect takes exactly the size of its anchor area.
				this.CardDetailObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
			}

			this.CardDetailObj.SetActive(true);
			mCardDetail = this.CardDetailObj.GetComponent<CardDetail>();

			CardSprite cardSprite = obj.GetComponent<CardSprite>();
			if (cardSprite != null && cardSprite.CardData != null)
			{
				this.mCardDetail.ShowCardDetail(cardSprite.CardData, true);
			}
		}
	}

	/// <summary>
	/// Same as the short tap, plus a button sound and eCardListType set to DeckSelect before the
	/// card is shown.
	/// </summary>
	public void onLongTapCardSprite(GameObject obj)
	{
		if (obj.GetComponent<CardSprite>() != null && obj.GetComponent<CardSprite>().CardData != null)
		{
			Home cHome = GetComponentInParent<Home>();
			cHome.GetComponent<Home>().playSe_Button(true);

			SetActive(false);

			if (this.CardDetailObj == null)
			{
				this.CardDetailObj = (GameObject)Instantiate((GameObject)Resources.Load(prefabCardDetail));
				this.CardDetailObj.transform.SetParent(this.age.goLayout.transform);
				this.CardDetailObj.transform.localScale = Vector3.one;

				this.CardDetailObj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
			}

			this.CardDetailObj.SetActive(true);
			mCardDetail = this.CardDetailObj.GetComponent<CardDetail>();

			CardSprite cardSprite = obj.GetComponent<CardSprite>();
			if (cardSprite != null && cardSprite.CardData != null)
			{
				mCardDetail.eCardListType = MC_CardList.CardListType.DeckSelect;
				this.mCardDetail.ShowCardDetail(cardSprite.CardData, true);
			}
		}
	}

	private void onClickCardDetailBackButton()
	{
	}

	/// <summary>
	/// Handles the  click event.
	/// </summary>
	/// <param name="go">Go.</param>
	public void onClick(GameObject go)
	{
		if (ePhase != E_PHASE.DRAW)
		{
			return;
		}
	}

	/// <summary>
	/// ウインドウ内ボタン押下時.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="eBtnType">E button type.</param>
	public void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		// Each window name here matches a name given to addCommonPrefab or _createErrorDialog;
		// unknown names fall to default.
		switch (go.name)
		{
		case "Win_Stm_Lack_Recovery":
			// Button ONE asks the server to recover stamina; the other button cancels, clears
			// prepared quest data and unlocks the page.
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
			{
				this.RecoveryUserStaminaAPI();
			}
			else
			{
				MC_WindowMng.getInstance.closeWindow(0);
				MC_BattleMaster.removeQuestLocalData();
				ToggleButton(true);
			}
			break;
		case "Win_Stm_Lack_Shop":
			// Button ONE goes to the shop page; the other button cancels the same way as the
			// recovery dialog.
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
			{
				MC_WindowMng.getInstance.closeWindow(0);
				Home cHome = GetComponentInParent<Home>();
				cHome.changePage(Home.E_PAGE.MIKUCOIN_SHOP, null);
			}
			else
			{
				MC_WindowMng.getInstance.closeWindow(0);
				MC_BattleMaster.removeQuestLocalData();

				ToggleButton(true);
			}
			break;
		case "Win_Difference_Chara":
			// Button ONE starts the quest despite the mismatch; the other sets isChangeChara so
			// the character change page opens after the out animation.
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
			{
				MC_WindowMng.getInstance.closeWindow(0);
				prepareQuest();
			}
			else
			{
				isChangeChara = true;
				MC_WindowMng.getInstance.closeWindow(0);
				ePhase = E_PHASE.ACT_OUT;
			}
			break;

		case "Win_Error":
			MC_WindowMng.getInstance.closeWindow(0);
			ToggleButton(true);
			break;

		case "Win_ErrorQuestStart":
			MC_WindowMng.getInstance.closeWindow(0);
			// After a missing-leader error, buttons turn back on in every mode.
			ToggleButton(true);
			break;

		case MessageQuestLimitTitle:
			// Button ONE returns to quest area selection; the other button only closes the dialog
			// and unlocks the page.
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
			{
				MC_WindowMng.getInstance.closeWindow(0);
				Home cHomeLimit = GetComponentInParent<Home>();
				cHomeLimit.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);
			}
			else
			{
				MC_WindowMng.getInstance.closeWindow(0);
				ToggleButton(true);
			}
			break;

		case "Win_EndEvent":
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
			{
				MC_WindowMng.getInstance.closeWindow(0);
				Home cHomeEvent = GetComponentInParent<Home>();
				cHomeEvent.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);
			}
			else
			{
				MC_WindowMng.getInstance.closeWindow(0);
				ToggleButton(true);
			}
			break;

		// 回数制限
		case "Message_QuestLimitNg":
			if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
			{
				MC_WindowMng.getInstance.closeWindow(0);
				Home cHomeQuestLimit = GetComponentInParent<Home>();
				cHomeQuestLimit.changePage(Home.E_PAGE.QUEST_AREA_SELECT, null);
			}
			else
			{
				MC_WindowMng.getInstance.closeWindow(0);
				ToggleButton(true);
			}
			break;

		case "Win_ErrorStamina":
			MC_WindowMng.getInstance.closeWindow(0);
			ToggleButton(true);
			break;

		// Also handles dialogs with other names, such as the raid ones and the empty name.
		default:
			MC_WindowMng.getInstance.closeWindow(0);
			ToggleButton(true);
			break;
		}
	}

	/// <summary>
	/// Builds a one-button dialog labelled Close whose press goes to onWindowClick; sDialogType
	/// becomes the window name that picks the branch there.
	/// </summary>
	private void _createErrorDialog(int eErrorDetail, string title, string message, int button, UnityAction action, UnityAction action2, string sDialogType = "")
	{
		Dictionary<string, string> _cDictionary = new Dictionary<string, string>();
		_cDictionary.Add(MC_WindowMng.KEY_TITLE, title);
		_cDictionary.Add(MC_WindowMng.KEY_MESSAGE, message);
		_cDictionary.Add(MC_WindowMng.KEY_C_BTN, MC_CommonText.getInstance.Get(CloseButtonLabel));

		MC_WindowMng.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, sDialogType, _cDictionary, MC_WindowMng.E_BTN_TYPE.ONE, 0.0f, null, null, onWindowClick, null);
	}
	#endregion

	private void RecoveryUserStaminaAPI()
	{
		// Asks for a recovery with argument 1; on success the callback below runs.
		RecoveryUserStaminaAPI api = new RecoveryUserStaminaAPI(1, this._onRecoveryUserStaminaAPI);
		MC_ApiMng.getInstance.createApi("RecoveryUserStaminaAPI", api);
		MC_ApiMng.getInstance.request("RecoveryUserStaminaAPI");
	}

	/// <summary>
	/// After a recovery, closes the dialog, refreshes Home's stamina bar and runs OnClickQuestStart
	/// again, so the new stamina goes through every check.
	/// </summary>
	private void _onRecoveryUserStaminaAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		MC_WindowMng.getInstance.closeWindow(0);

		int iUserStamina = MC_User.GetUserStamina();
		int iUserStaminaMax = MC_User.GetUserStaminaMax();

		Home cHome = GetComponentInParent<Home>();
		cHome.SetStaminaBarUpdates(iUserStamina, iUserStaminaMax);

		OnClickQuestStart();
	}

	/// <summary>
	/// On a failed connection InitLoad is not run, so the page stays in WAIT with isInitEnd false.
	/// </summary>
	private void _onGetUserDeckStatusAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		StartCoroutine(InitLoad());
	}

	/// <summary>
	/// The event and normal prepare callbacks both end in the same result check.
	/// </summary>
	private void _onPrepareEventQuestAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		resultCheckPrepareQuest();
	}

	private void _onPrepareQuestAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		resultCheckPrepareQuest();
	}

	/// <summary>
	/// Refreshes the selected deck's limited cards once a deck request succeeds.
	/// </summary>
	public void _onResultDeckAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		this.gameObject.GetComponent<MC_Deck>().SetLimitDeckCards(this.gameObject.GetComponent<MC_Deck>().SelectDeckId, false);
	}

	/// <summary>
	/// A successful start request for either quest type moves on to the quest scene.
	/// </summary>
	private void _onStartEventQuestAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		StartCoroutine(moveToQuestScene());
	}

	private void _onStartQuestAPI(bool bConnect)
	{
		if (!bConnect)
		{
			return;
		}

		StartCoroutine(moveToQuestScene());
	}
}
