/*
 * Keeps the signed-in user's status record in one static cache, mirrored into the MC_GameData
 * singleton, and gives read access to its fields. The cache is filled by loadUserStatus from local
 * storage, or by SetU_Status from a server reply, which also saves it locally and reschedules the
 * stamina-full local push. Every getter reads that cache, so one of those two must have run first.
 * The class also converts user IDs to and from a 9-digit display form. CheckLimitOver checks the
 * locally held cards, costume items and costs against the status limits and opens an error window,
 * whose buttons onWindowClick handles by moving the UI to the matching page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MC_User
{
	/// <summary>
	/// Shared cache behind every getter; loadUserStatus and SetU_Status always assign the same
	/// object to MC_GameData.cU_Status, so both stay in step.
	/// </summary>
	static U_STATUS cU_Status;

	static Dictionary<string, int> LINE_FRIEND_COUNT;
	static Dictionary<string, int> WITH_FRIEND_COUNT;

	static MC_WindowMng.OnButtonClick onBtn1MemberList;
	static MC_WindowMng.OnButtonClick onBtn2MemberList;

	static MC_WindowMng.OnButtonClick onBtn1PartyMemberSelect;
	static MC_WindowMng.OnButtonClick onBtn2PartyMemberSelect;

	static MC_WindowMng.OnButtonClick onBtn1SelectSupport;
	static MC_WindowMng.OnButtonClick onBtn2SelectSupport;

	public static U_STATUS Status
	{
		get { return MC_User.cU_Status; }
	}

	/**
	 * ユーザー情報を取得
	 */
	public static U_STATUS loadUserStatus()
	{
		// A null condition loads every stored U_STATUS row, and only the first is used.
		List<U_STATUS> lListStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND);

		if ((lListStatus != null) && (0 < lListStatus.Count))
		{
			Singleton<MC_GameData>.getInstance.cU_Status = cU_Status = lListStatus[0];
		}
		else
		{
			// With nothing stored, an empty U_STATUS is cached so that later getters do not meet a
			// null.
			Singleton<MC_GameData>.getInstance.cU_Status = cU_Status = new U_STATUS();
		}

		return cU_Status;
	}

	/// <summary>
	/// Turns the ID's decimal digits into a reordered 9-character string. The digits are taken
	/// last-first and padded with "0" up to nine, which puts leading zeros at the end. The first
	/// entry, the ID's last digit, picks one of ten orders and always stays first. Example: 12345
	/// gives [5,4,3,2,1,0,0,0,0]. Case "5" then builds "521030004".
	/// </summary>
	public static string ConvertDispUserID(int userID)
	{
		string sItem = userID.ToString();
		List<string> lsItem = new List<string>();
		for (int i = sItem.Length - 1; 0 <= i; i--)
		{
			lsItem.Add(sItem.Substring(i, 1));
		}
		if (sItem.Length < 9)
		{
			for (int i = 0; i < 9 - sItem.Length; i++)
			{
				lsItem.Add("0");
			}
		}

		string sNewOrder = string.Empty;
		switch (lsItem[0])
		{
			case "0":
				sNewOrder = lsItem[0] + lsItem[5] + lsItem[6] + lsItem[1] + lsItem[4] + lsItem[7] + lsItem[2] + lsItem[3] + lsItem[8];
				break;
			case "1":
				sNewOrder = lsItem[0] + lsItem[8] + lsItem[4] + lsItem[7] + lsItem[6] + lsItem[2] + lsItem[3] + lsItem[1] + lsItem[5];
				break;
			case "2":
				sNewOrder = lsItem[0] + lsItem[8] + lsItem[1] + lsItem[4] + lsItem[2] + lsItem[5] + lsItem[3] + lsItem[7] + lsItem[6];
				break;
			case "3":
				sNewOrder = lsItem[0] + lsItem[6] + lsItem[8] + lsItem[2] + lsItem[5] + lsItem[1] + lsItem[4] + lsItem[3] + lsItem[7];
				break;
			case "4":
				sNewOrder = lsItem[0] + lsItem[1] + lsItem[5] + lsItem[2] + lsItem[3] + lsItem[7] + lsItem[6] + lsItem[4] + lsItem[8];
				break;
			case "5":
				sNewOrder = lsItem[0] + lsItem[3] + lsItem[4] + lsItem[5] + lsItem[2] + lsItem[6] + lsItem[8] + lsItem[7] + lsItem[1];
				break;
			case "6":
				sNewOrder = lsItem[0] + lsItem[2] + lsItem[7] + lsItem[3] + lsItem[8] + lsItem[6] + lsItem[5] + lsItem[1] + lsItem[4];
				break;
			case "7":
				sNewOrder = lsItem[0] + lsItem[1] + lsItem[2] + lsItem[5] + lsItem[7] + lsItem[4] + lsItem[8] + lsItem[6] + lsItem[3];
				break;
			case "8":
				sNewOrder = lsItem[0] + lsItem[7] + lsItem[5] + lsItem[8] + lsItem[6] + lsItem[1] + lsItem[2] + lsItem[4] + lsItem[3];
				break;
			case "9":
				sNewOrder = lsItem[0] + lsItem[4] + lsItem[8] + lsItem[6] + lsItem[1] + lsItem[3] + lsItem[7] + lsItem[5] + lsItem[2];
				break;
			default:
				break;
		}
		return sNewOrder;
	}
	/// <summary>
	/// Reverses ConvertDispUserID for 9-character input: the first character picks the order and
	/// lands last. Example: "521030004" takes case "5" and gives "000012345", which is 12345. Null
	/// or empty input returns 0. Any other length, or a negative value, is returned as parsed,
	/// unchanged. Non-numeric text makes int.Parse throw.
	/// </summary>
	public static int ConvertUserIDFromDispUserID(string userID)
	{
		if (string.IsNullOrEmpty(userID)) return 0;
		if (userID.Length != 9 || int.Parse(userID) < 0) return int.Parse(userID);

		List<string> lsItem = new List<string>();
		for (int i = 0; i < userID.Length; i++)
		{
			lsItem.Add(userID.Substring(i, 1));
		}

		string sNewOrder = "0";
		switch (lsItem[0])
		{
			case "0":
				sNewOrder = lsItem[8] + lsItem[5] + lsItem[2] + lsItem[1] + lsItem[4] + lsItem[7] + lsItem[6] + lsItem[3] + lsItem[0];
				break;
			case "1":
				sNewOrder = lsItem[1] + lsItem[3] + lsItem[4] + lsItem[8] + lsItem[2] + lsItem[6] + lsItem[5] + lsItem[7] + lsItem[0];
				break;
			case "2":
				sNewOrder = lsItem[1] + lsItem[7] + lsItem[8] + lsItem[5] + lsItem[3] + lsItem[6] + lsItem[4] + lsItem[2] + lsItem[0];
				break;
			case "3":
				sNewOrder = lsItem[2] + lsItem[8] + lsItem[1] + lsItem[4] + lsItem[6] + lsItem[7] + lsItem[3] + lsItem[5] + lsItem[0];
				break;
			case "4":
				sNewOrder = lsItem[8] + lsItem[5] + lsItem[6] + lsItem[2] + lsItem[7] + lsItem[4] + lsItem[3] + lsItem[1] + lsItem[0];
				break;
			case "5":
				sNewOrder = lsItem[6] + lsItem[7] + lsItem[5] + lsItem[3] + lsItem[2] + lsItem[1] + lsItem[4] + lsItem[8] + lsItem[0];
				break;
			case "6":
				sNewOrder = lsItem[4] + lsItem[2] + lsItem[5] + lsItem[6] + lsItem[8] + lsItem[3] + lsItem[1] + lsItem[7] + lsItem[0];
				break;
			case "7":
				sNewOrder = lsItem[6] + lsItem[4] + lsItem[7] + lsItem[3] + lsItem[5] + lsItem[8] + lsItem[2] + lsItem[1] + lsItem[0];
				break;
			case "8":
				sNewOrder = lsItem[3] + lsItem[1] + lsItem[4] + lsItem[2] + lsItem[7] + lsItem[8] + lsItem[6] + lsItem[5] + lsItem[0];
				break;
			case "9":
				sNewOrder = lsItem[2] + lsItem[6] + lsItem[3] + lsItem[7] + lsItem[1] + lsItem[5] + lsItem[8] + lsItem[4] + lsItem[0];
				break;
			default:
				break;
		}
		return int.Parse(sNewOrder);
	}

	/**
	 * 端末内に保存されているデータからユーザー情報を取得
	 */
	public static U_STATUS GetLocalUserStatus()
	{
		return cU_Status;
	}
    /// <summary>
    /// The stone total is the purchased count plus the free count.
    /// </summary>
    public static int GetUserStone()
    {
        return cU_Status.PURCHASE_STONE + cU_Status.FREE_STONE;
    }
    public static int GetUserPoint()
    {
        return cU_Status.YELL_POINT;
    }
    public static int GetUserGold()
    {
        return cU_Status.GOLD;
    }
	public static bool GetIsInvited()
	{
		// Any positive IS_INVITED value counts as invited.
		return cU_Status.IS_INVITED > 0 ? true : false;
	}
    public static int GetUserCardMax()
    {
        return cU_Status.CARD_MAX;
    }
    public static int GetUserCostumeMax()
    {
        return cU_Status.COSTUME_MAX;
    }

    /**
	 * 端末内に保存されているデータからスタミナ最大値を取得
	 */
    public static int GetUserStaminaMax()
	{
		return cU_Status.STM_MAX;
	}
	/**
	 * 端末内に保存されているデータからスタミナ値を取得
	 */
	public static int GetUserStamina()
	{
		return cU_Status.STM;
	}

	/**
	 * 端末内に保存されているデータからLv値を取得
	 */
	public static int GetUserLevel()
	{
		return cU_Status.LV;
	}

	/**
	 * 端末内に保存されているデータからショートニュースを取得
	 */
	public static string GetShortNews()
	{
		return cU_Status.MY_ROOM_SHORT_NEWS;
	}

	/// <summary>
	/// Maps the header avatar image name to a character number from 1 to 6. Any other name, null
	/// included, gives 0.
	/// </summary>
	public static int GetCharaId()
	{
		int iCharaId = 0;
		switch (cU_Status.AVATAR_IMG)
		{
			case "_UI_Header_AvatarIcon_Miku":
				iCharaId = 1;
				break;
			case "_UI_Header_AvatarIcon_Rin":
				iCharaId = 2;
				break;
			case "_UI_Header_AvatarIcon_Len":
				iCharaId = 3;
				break;
			case "_UI_Header_AvatarIcon_Luka":
				iCharaId = 4;
				break;
			case "_UI_Header_AvatarIcon_Kaito":
				iCharaId = 5;
				break;
			case "_UI_Header_AvatarIcon_Meiko":
				iCharaId = 6;
				break;
		}

		return iCharaId;
	}

	/// <summary>
	/// Returns now/max clamped to at most 1, for filling a bar. For example, 30 of 120 gives 0.25
	/// and 150 of 120 gives 1. A zero max counts as full (1). The result is not clamped below 0.
	/// </summary>
	public static float GatProgressValue(float now, float max)
	{
		if (max == 0)
		{
			return 1f;
		}
		float wx = now / max;
		if (wx > 1f)
		{
			return 1f;
		}
		return wx;
	}

	/// <summary>
	/// Accepts a parsed reply only when it has a non-null "U_STATUS" entry. It converts that entry
	/// into a U_STATUS and hands it to the overload below.
	/// </summary>
	public static bool SetU_Status(Dictionary<string, object> dicJson)
	{
		//パラメータがnullのとき処理をおこなわない
		if (!dicJson.ContainsKey("U_STATUS") || dicJson["U_STATUS"] == null) return false;

		U_STATUS uStatus = MC_Master.convartClass_fromDic<U_STATUS>((Dictionary<string, object>)dicJson["U_STATUS"]);

		return SetU_Status(uStatus);
	}
	/// <summary>
	/// Takes the status only if it is non-null and has a positive USER_ID. It then updates the
	/// cache and MC_GameData, saves it locally and reschedules the stamina push. Otherwise it
	/// reloads the cached status from local storage and returns false.
	/// </summary>
	public static bool SetU_Status(U_STATUS uStatus)
	{
		if ((uStatus != null) &&
			(0 < uStatus.USER_ID))
		{
			cU_Status = uStatus;
			Singleton<MC_GameData>.getInstance.cU_Status = cU_Status;
			Singleton<MC_LocalData>.getInstance.saveData(cU_Status);

			//ローカルプッシュの制御
			SetLocalPushStaminaMax(cU_Status);

			return true;
		}
		else
		{
			loadUserStatus();
			return false;
		}
	}

	/**
	* ローカルプッシュ通知の制御
	*/
	private static void SetLocalPushStaminaMax(U_STATUS uStatus)
	{
		// The push is wanted only when this preference holds exactly 1.
		float wNotificationSetLocalPushStaminaMax = PlayerPrefs.GetFloat("StaminaPushSetting");

		PushMng pushMng = GameObject.Find("PushMng").GetComponent<PushMng>();
		if (pushMng != null)
		{
			if (uStatus.STM < uStatus.STM_MAX && wNotificationSetLocalPushStaminaMax == 1)
			{
				DateTime nowTime = MC_Clock.getServerTime();  //現在時刻

				// Delay = missing stamina × STM_HEAL_MINUTE × 60 seconds. Example: STM 40, STM_MAX
				// 50 and 3 minutes per point give 10 × 180 = 1800 seconds, which is 30 minutes
				// after server time.
				DateTime recoveryTime = nowTime.AddSeconds((uStatus.STM_MAX - uStatus.STM) * (int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("STM_HEAL_MINUTE")) * 60));
				TimeSpan alartTime = recoveryTime - nowTime;
				// Cancelling the same notification ID before scheduling leaves at most one
				// stamina-full push pending.
				pushMng.OnLocalNotificationCancel(39390001);
				pushMng.OnLocalNotification(39390001, Singleton<MC_CommonText>.getInstance.Get("LocalPushTag_StaminaMax"), Singleton<MC_CommonText>.getInstance.Get("LocalPushMessage_StaminaMax"), alartTime);
			}
			else
			{
				// When stamina is full or the setting is off, any pending stamina push is removed.
				pushMng.OnLocalNotificationCancel(39390001);
			}
		}
	}

	/**
	 * デバイス本体のデータを確認し、有効なデータかどうかを確認する
	 */
	public static bool CheckLimitOver()
	{
		// The checks run in a fixed order: card count, costume item count, main deck cost, then
		// avatar cost. The first failure opens its window and returns false, so at most one window
		// shows per call.
		bool result = false;

		//表示用メッセージ
		string title = string.Empty;
		string message = string.Empty;

		//所持カード数の確認
		result = isCardCountcheck();
		if (!result)
		{
			message = Singleton<MC_CommonText>.getInstance.Get("Card") + Singleton<MC_CommonText>.getInstance.Get("MessageOver") + "\n" +
					  Singleton<MC_CommonText>.getInstance.Get("YouMayExpandBoxOrDecreaseCard");
			title = Singleton<MC_CommonText>.getInstance.Get("Card") + Singleton<MC_CommonText>.getInstance.Get("Over");

			Dictionary<string, string> pKeys = new Dictionary<string, string>();
			pKeys.Add(MC_WindowMng.KEY_TITLE, title);
			pKeys.Add(MC_WindowMng.KEY_MESSAGE, message);
			pKeys.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Cancel"));
			pKeys.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Title_CardMenu"));
			// The window name must match a case in onWindowClick. Both buttons of this two-button
			// window go to that handler, which tells them apart by button type.
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorCardCount", pKeys, MC_WindowMng.E_BTN_TYPE.TWO, 0f,
				onWindowClick, onWindowClick, null, null);
			return false;

		}

		//所持相棒アイテム数の確認
		result = isAvatarItemCountcheck();
		if (!result)
		{
			message = Singleton<MC_CommonText>.getInstance.Get("Costume_ItemCount") + Singleton<MC_CommonText>.getInstance.Get("MessageOver") + "\n" +
					  Singleton<MC_CommonText>.getInstance.Get("YouMayExpandBoxOrDecreaseCostume");
			title = Singleton<MC_CommonText>.getInstance.Get("Costume_ItemCount") + Singleton<MC_CommonText>.getInstance.Get("Over");

			Dictionary<string, string> pKeys = new Dictionary<string, string>();
			pKeys.Add(MC_WindowMng.KEY_TITLE, title);
			pKeys.Add(MC_WindowMng.KEY_MESSAGE, message);
			pKeys.Add(MC_WindowMng.KEY_L_BTN, Singleton<MC_CommonText>.getInstance.Get("Cancel"));
			pKeys.Add(MC_WindowMng.KEY_R_BTN, Singleton<MC_CommonText>.getInstance.Get("Title_CostumeMenu"));
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorAvatarItemCount", pKeys, MC_WindowMng.E_BTN_TYPE.TWO, 0f,
				onWindowClick, onWindowClick, null, null);
			return false;

		}

		//カードのC数の確認
		result = isCardDeckCostcheck();
		if (!result)
		{
			message = Singleton<MC_CommonText>.getInstance.Get("CardCount") + Singleton<MC_CommonText>.getInstance.Get("MessageOver") + "\n" ;
			title = Singleton<MC_CommonText>.getInstance.Get("CardCount") + Singleton<MC_CommonText>.getInstance.Get("Over");

			Dictionary<string, string> pKeys = new Dictionary<string, string>();
			pKeys.Add(MC_WindowMng.KEY_TITLE, title);
			pKeys.Add(MC_WindowMng.KEY_MESSAGE, message);
			pKeys.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("DeckEdit"));
			// This one-button window wires only the centre-button callback.
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorCardDeckCost", pKeys, MC_WindowMng.E_BTN_TYPE.ONE, 0f, 
				null, null, onWindowClick, null);
			return false;
		}

		//相棒Cの確認
		result = isAvatarCostcheck();
		if (!result)
		{
			message = Singleton<MC_CommonText>.getInstance.Get("Costume_CostLabel") + Singleton<MC_CommonText>.getInstance.Get("MessageOver") + "\n";
			title = Singleton<MC_CommonText>.getInstance.Get("Costume_CostLabel") + Singleton<MC_CommonText>.getInstance.Get("Over");

			Dictionary<string, string> pKeys = new Dictionary<string, string>();
			pKeys.Add(MC_WindowMng.KEY_TITLE, title);
			pKeys.Add(MC_WindowMng.KEY_MESSAGE, message);
			pKeys.Add(MC_WindowMng.KEY_C_BTN, Singleton<MC_CommonText>.getInstance.Get("Costume_Change"));
			Singleton<MC_WindowMng>.getInstance.addCommonPrefab(MC_WindowMng.E_ADD_MODE.CHANGE, "Win_ErrorAvatarCost", pKeys, MC_WindowMng.E_BTN_TYPE.ONE, 0f, 
				null, null, onWindowClick, null);
			return false;
		}

		return true;

	}

	//カードの所持数の確認
	private static bool isCardCountcheck()
	{
		// Counts every locally stored card row against CARD_MAX. Being exactly at the limit still
		// passes.
		List<L_CARD> lListCard = Singleton<MC_LocalData>.getInstance.loadData<L_CARD>(null, MC_LocalData.E_CONDITION.AND);
		if (lListCard.Count > MC_User.cU_Status.CARD_MAX)
		{
			return false;
		}

		return true;
	}

	//デッキのコストが所持数を超えていないかの確認
	private static bool isCardDeckCostcheck()
	{
		List<U_DECK_STATUS> lListU_DeckStatus = new List<U_DECK_STATUS>();
		// Only the first deck whose ID equals MAIN_DECK_ID is checked. If no deck matches, the
		// check passes.
		foreach (U_DECK_STATUS uDeckStatus in Singleton<MC_GameData>.getInstance.listU_DeckStatus)
		{
			if (uDeckStatus.DECK_ID == MC_User.cU_Status.MAIN_DECK_ID)
			{
				lListU_DeckStatus.Add(uDeckStatus);
				break;
			}
		}
		if (lListU_DeckStatus.Count > 0 && lListU_DeckStatus[0].COST_TOTAL > MC_User.cU_Status.CARD_COST_MAX)
		{
			return false;
		}

		return true;
	}

	//相棒アイテムの所持数の確認
	private static bool isAvatarItemCountcheck()
	{
		List<L_USER_AVATAR_ITEM> lListUserAvatarItem = new List<L_USER_AVATAR_ITEM>();

		List<L_USER_AVATAR_ITEM> lListUserAvaterItem = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(null, MC_LocalData.E_CONDITION.AND);
		foreach (L_USER_AVATAR_ITEM Item in lListUserAvaterItem)
		{
			// Only items in NORMAL or EQUIP state that belong to the configured user ID count
			// toward COSTUME_MAX.
			if (Item.STATUS == (int)MC_Const.ITEM_OWN_ENUM.NORMAL || Item.STATUS == (int)MC_Const.ITEM_OWN_ENUM.EQUIP)
			{
				if (Item.USER_ID == int.Parse(Singleton<MC_Config>.getInstance.sUserId))
				{
					lListUserAvatarItem.Add(Item);
				}
			}
		}
		if (lListUserAvatarItem.Count > MC_User.cU_Status.COSTUME_MAX)
		{
			return false;
		}

		return true;
	}

	//相棒のコスト+セットアイテムのコストが所持数を超えていないかの確認 （レベルアップにより、必要なC数が増えた方の処理）
	private static bool isAvatarCostcheck()
	{
		List<L_USER_AVATAR> lListUserAvatar = new List<L_USER_AVATAR>();
		foreach (L_USER_AVATAR userAvatar in Singleton<MC_GameData>.getInstance.listL_UserAvatar)
		{
			if (userAvatar.IS_ACTIVE == (int)MC_Const.DATA_STATUS.DATA_OK && // 使用中の相棒を検索する
				userAvatar.USER_ID == int.Parse(Singleton<MC_Config>.getInstance.sUserId))
			{
				lListUserAvatar.Add(userAvatar);
				break;
			}
		}
		// Unlike the deck check, finding no active avatar for this user counts as a failure, so
		// the cost window opens.
		if (lListUserAvatar.Count == 0)
		{
			return false;
		}

		if ( lListUserAvatar[0].AVATAR_COSTS > MC_User.cU_Status.AVATAR_COST_MAX)
		{
			return false;
		}

		return true;
	}

	//共通ボタンイベント
	public static void onWindowClick(GameObject go, MC_WindowMng.E_BTN_TYPE eBtnType)
	{
		// Home is looked up on every click, before the window name is checked. The MY_PAGE,
		// CARD_MENU and AVATAR_MENU branches and the avatar-cost branch use it.
		Home home = GameObject.Find("Home").GetComponent<Home>();

		// The case is chosen by the clicked window's GameObject name, the same names that
		// CheckLimitOver passes to addCommonPrefab.
		switch (go.name)
		{
			case "Win_ErrorCardCount":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
				// The window is closed before any page change, so the new page is not drawn
				// beneath it.
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);

				// Button type ONE hides both quest screens and opens the card menu. Any other
				// button hides only the stage select and returns to my page.
				if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
				{
					//クエスト画面を非表示にする
					GameObject goQuestAreaSelect = GameObject.Find("QuestAreaSelect");
					if (goQuestAreaSelect != null)
					{
						goQuestAreaSelect.GetComponent<QuestAreaSelect>().SetActOut();
					}
					GameObject goQuestStageSelect = GameObject.Find("QuestStageSelect");
					if (goQuestStageSelect != null)
					{
						goQuestStageSelect.GetComponent<QuestStageSelect>().SetActOut();
					}

					home.changePage(Home.E_PAGE.CARD_MENU, null);
					GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.CARD_MENU);
					GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.CARD_MENU);
				}
				else
				{
					//クエスト画面を非表示にする
					GameObject goQuestStageSelect = GameObject.Find("QuestStageSelect");
					if (goQuestStageSelect != null)
					{
						goQuestStageSelect.GetComponent<QuestStageSelect>().SetActOut();
					}

					home.changePage(Home.E_PAGE.MY_PAGE, null);
					GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.MY_PAGE);
					GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.MY_PAGE);
				}
				break;
			case "Win_ErrorAvatarItemCount":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);

				// Same split as the card-count case, except that button type ONE opens the costume
				// menu.
				if (eBtnType == MC_WindowMng.E_BTN_TYPE.ONE)
				{
					//クエスト画面を非表示にする
					GameObject goQuestAreaSelect = GameObject.Find("QuestAreaSelect");
					if (goQuestAreaSelect != null)
					{
						goQuestAreaSelect.GetComponent<QuestAreaSelect>().SetActOut();
					}
					GameObject goQuestStageSelect = GameObject.Find("QuestStageSelect");
					if (goQuestStageSelect != null)
					{
						goQuestStageSelect.GetComponent<QuestStageSelect>().SetActOut();
					}

					home.changePage(Home.E_PAGE.AVATAR_MENU, null);
					GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.AVATAR_MENU);
					GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.AVATAR_MENU);
				}
				else
				{
					//クエスト画面を非表示にする
					GameObject goQuestStageSelect = GameObject.Find("QuestStageSelect");
					if (goQuestStageSelect != null)
					{
						goQuestStageSelect.GetComponent<QuestStageSelect>().SetActOut();
					}

					home.changePage(Home.E_PAGE.MY_PAGE, null);
					GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.MY_PAGE);
					GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.MY_PAGE);
				}
				break;

			case "Win_ErrorCardDeckCost":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);

				//クエスト画面を非表示にする
				GameObject goQuestAreaSelje = GameObject.Find("QuestAreaSelect");
				if (goQuestAreaSelje != null)
				{
					goQuestAreaSelje.GetComponent<QuestAreaSelect>().SetActOut();
				}

				Home homeDeckEdit = GameObject.Find("Home").GetComponent<Home>();
				// The page switches to deck editing, but the active page and footer focus are set
				// to the card menu.
				homeDeckEdit.changePage(Home.E_PAGE.DECK_EDIT, null);
				Singleton<MC_Navigation>.getInstance.drawNavigation("EditDeck", string.Empty, false);

				GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.CARD_MENU);
				GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.CARD_MENU);
				break;

			case "Win_ErrorAvatarCost":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);

				//クエスト画面を非表示にする
				GameObject goQuestAreaSelje2 = GameObject.Find("QuestAreaSelect");
				if (goQuestAreaSelje2 != null)
				{
					goQuestAreaSelje2.GetComponent<QuestAreaSelect>().SetActOut();
				}

				// A fresh AvatarChange screen is built under Home's layout. Scale one and a zero
				// sizeDelta make it match its anchor area. The fixed name lets it be found by name
				// later.
				GameObject goAvatarChange = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Graphics/Avatar/Prefab/AvatarChange"));
				goAvatarChange.transform.SetParent(home.goLayout.transform);
				goAvatarChange.transform.localScale = Vector3.one;
				goAvatarChange.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);
				goAvatarChange.name = "AvatarChange";

				GameObject.Find("Home").GetComponent<Home>().setActivePage(Home.E_PAGE.AVATAR_MENU);
				GameObject.Find("Footer").GetComponent<Footer>().SetFocus(Home.E_PAGE.AVATAR_MENU);
				break;
				

			case "Win_Error":
				Singleton<MC_Sound>.getInstance.loadPlaySE("ClickSound_OK", string.Empty);
				Singleton<MC_WindowMng>.getInstance.closeWindow(0);

				// This case closes the window and goes back to the title scene.
				Singleton<MC_GameMain>.getInstance.changeScene(MC_GameMain.E_SCENE.TITLE);
				break;
		}
	}
}
