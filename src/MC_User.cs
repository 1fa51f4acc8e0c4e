using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MC_User
{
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
		// Only the first stored row is used. With no stored row a fresh default U_STATUS is
		// created, so Status and the getters never see null after this call.
		List<U_STATUS> lListStatus = Singleton<MC_LocalData>.getInstance.loadData<U_STATUS>(null, MC_LocalData.E_CONDITION.AND);

		if ((lListStatus != null) && (0 < lListStatus.Count))
		{
			// The same object goes into both MC_GameData and the static field, so later changes
			// through either one are seen by both.
			Singleton<MC_GameData>.getInstance.cU_Status = cU_Status = lListStatus[0];
		}
		else
		{
			Singleton<MC_GameData>.getInstance.cU_Status = cU_Status = new U_STATUS();
		}

		return cU_Status;
	}

	/// <summary>
	/// Turns the internal id into the 9-character number shown to the player. The digits are
	/// reversed and then padded with zeros to 9, so the last digit of the id picks which shuffle is
	/// used. Example: 123 reverses and pads to 3,2,1,0,0,0,0,0,0; case "3" then gives "300102000".
	/// Only the first 9 reversed digits are read, so the leading digits of a longer id are dropped.
	/// </summary>
	public static string ConvertDispUserID(int userID)
	{
		string sItem = userID.ToString();
		List<string> lsItem = new List<string>();
		for (int i = sItem.Length - 1; 0 <= i; i--)
		{
			lsItem.Add(sItem.Substring(i, 1));
		}
		// Padding makes sure indexes 0 to 8 always exist for every case below.
		if (sItem.Length < 9)
		{
			for (int i = 0; i < 9 - sItem.Length; i++)
			{
				lsItem.Add("0");
			}
		}

		string sNewOrder = string.Empty;
		// The first character stays in place in every case, so ConvertUserIDFromDispUserID can
		// read it back to choose the matching reverse order. Any edit to one table must be
		// mirrored in the other.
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
	/// Undoes ConvertDispUserID. Example: "300102000" starts with '3', and case "3" builds
	/// "000000123", which parses to 123. Null or empty input gives 0.
	/// </summary>
	public static int ConvertUserIDFromDispUserID(string userID)
	{
		if (string.IsNullOrEmpty(userID)) return 0;
		// Input that is not 9 characters long is taken as a plain number and is not unshuffled.
		// int.Parse throws on text that is not a number.
		if (userID.Length != 9 || int.Parse(userID) < 0) return int.Parse(userID);

		List<string> lsItem = new List<string>();
		for (int i = 0; i < userID.Length; i++)
		{
			lsItem.Add(userID.Substring(i, 1));
		}

		// The result is always built with the shown digit at index 0 last, because that digit was
		// the original last digit of the id.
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
    public static int GetUserStone()
    {
        // Purchased and free stones are stored apart, and this returns their sum.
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

	public static int GetCharaId()
	{
		int iCharaId = 0;
		// Any avatar image not listed below gives 0.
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
	/// A zero max counts as full, which avoids dividing by zero. Ratios above 1 are clamped to 1.
	/// Negative values are not clamped.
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
	/// Returns false without changing anything when the response has no "U_STATUS" entry or that
	/// entry is null.
	/// </summary>
	public static bool SetU_Status(Dictionary<string, object> dicJson)
	{
		//パラメータがnullのとき処理をおこなわない
		if (!dicJson.ContainsKey("U_STATUS") || dicJson["U_STATUS"] == null) return false;

		U_STATUS uStatus = MC_Master.convartClass_fromDic<U_STATUS>((Dictionary<string, object>)dicJson["U_STATUS"]);

		return SetU_Status(uStatus);
	}
	/// <summary>
	/// Only a status with a positive USER_ID is accepted. It is stored in memory, saved locally,
	/// and then the stamina reminder is updated. Otherwise the saved status is reloaded, so memory
	/// never keeps a rejected object.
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
		// The reminder is scheduled only when this preference equals exactly 1. A missing key
		// reads as 0, which turns the reminder off.
		float wNotificationSetLocalPushStaminaMax = PlayerPrefs.GetFloat("StaminaPushSetting");

		PushMng pushMng = GameObject.Find("PushMng").GetComponent<PushMng>();
		if (pushMng != null)
		{
			if (uStatus.STM < uStatus.STM_MAX && wNotificationSetLocalPushStaminaMax == 1)
			{
				DateTime nowTime = MC_Clock.getServerTime();  //現在時刻

				// Delay = missing stamina × STM_HEAL_MINUTE × 60 seconds. Example: STM_MAX 50, STM
				// 45, heal 5 minutes gives 5 × 300 = 1500 seconds.
				DateTime recoveryTime = nowTime.AddSeconds((uStatus.STM_MAX - uStatus.STM) * (int.Parse(Singleton<MC_CommonSetting>.getInstance.Get("STM_HEAL_MINUTE")) * 60));
				TimeSpan alartTime = recoveryTime - nowTime;
				// The same id is cancelled before it is scheduled, so each status update replaces
				// the earlier reminder instead of adding another one.
				pushMng.OnLocalNotificationCancel(39390001);
				pushMng.OnLocalNotification(39390001, Singleton<MC_CommonText>.getInstance.Get("LocalPushTag_StaminaMax"), Singleton<MC_CommonText>.getInstance.Get("LocalPushMessage_StaminaMax"), alartTime);
			}
			else
			{
				// Full stamina or a disabled setting clears any pending reminder.
				pushMng.OnLocalNotificationCancel(39390001);
			}
		}
	}
}
