/*
 * Fetches the current user's login-bonus state and copies the decoded reply into shared
 * singletons. The constructor reads the user id and UUID from MC_Config, gets a transaction id
 * from MC_ApiMng, and puts these three values plus the URL on wwwUnit. onCompleted then handles
 * the reply. If isError reports no error, every key group that is present (PL, RL, CL, NL, PR, FY,
 * HT and the item list) is written into MC_GameData lists or MC_GameMaster fields, and lists are
 * also saved through MC_LocalData. Finally it passes the reply to MC_User.SetU_Status, reports the
 * wwwUnit state to the stored callback and marks the API complete.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CheckAllLoginBonusAPI : global::MC_ApiBase
{
	/// <summary>
	/// User id and UUID are kept so the same pair feeds both createTransactionID and the request
	/// parameters; int.Parse throws during construction if the configured sUserId is not an integer
	/// string.
	/// </summary>
	private int nUserId;
	private string sUuid = string.Empty;

	/// <summary>
	/// onSuccess is stored in the inherited onConnected and later called from onCompleted with true
	/// or false. It is never called when the reply has an error.
	/// </summary>
	public CheckAllLoginBonusAPI(OnSuccess onSuccess)
	{
		nUserId = int.Parse(Singleton<MC_Config>.getInstance.sUserId);
		sUuid = Singleton<MC_Config>.getInstance.sUuId;
		onConnected = onSuccess;
		// The transaction id is built from the user id and UUID sent beside it, so both must be
		// read before this call.
		sTransactionId = Singleton<MC_ApiMng>.getInstance.createTransactionID(nUserId, sUuid);
		wwwUnit.addParam("USER_ID", nUserId);
		wwwUnit.addParam("UUID", sUuid);
		wwwUnit.addParam("TRANSACTIONID", sTransactionId);
		// The endpoint is the configured API root, then "/login", then the inherited phpName
		// suffix.
		wwwUnit.sUrl = Singleton<MC_Config>.getInstance.sApiUrl + "/login" + phpName;
	}

	public override void onCompleted(WWW www)
	{
		// On error, no key below is read and the callback is not invoked. Only eApiState changes,
		// to ERROR.
		bool hasError = isError(www, true);
		if (hasError)
		{
			eApiState = MC_ApiMng.E_API_STATE.ERROR;
		}
		else
		{
			// Each block runs only when its key is present, so a reply that omits a key keeps the
			// earlier value of that field or list. List blocks pass the nested value to setParams
			// and then hand the matching MC_GameData list to saveData. The cast throws
			// InvalidCastException if the value is not a Dictionary<string, object>.
			if (dicJson.ContainsKey("PL_L_PAYMENT_LOGIN_BONUS"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_PAYMENT_LOGIN_BONUS>((Dictionary<string, object>)dicJson["PL_L_PAYMENT_LOGIN_BONUS"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_PAYMENT_LOGIN_BONUS>(Singleton<MC_GameData>.getInstance.listL_PaymentLoginBonus);
			}
			if (dicJson.ContainsKey("PL_L_ITEM_INFO"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_PAYMENT_LOGIN_BONUS_ITEM_INFO>((Dictionary<string, object>)dicJson["PL_L_ITEM_INFO"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_PAYMENT_LOGIN_BONUS_ITEM_INFO>(Singleton<MC_GameData>.getInstance.listL_PaymentLoginBonusItemInfo);
			}
			if (dicJson.ContainsKey("PL_LOGIN_COUNT"))
			{
				// Numbers go through ToString and then int.Parse. This accepts an integer-typed
				// value and a digit string alike, but a null value throws NullReferenceException.
				// Only the enabled flag and the talk id check for null.
				Singleton<MC_GameMaster>.getInstance.nPaymentLoginBonusLoginCount = int.Parse(dicJson["PL_LOGIN_COUNT"].ToString());
			}
			if (dicJson.ContainsKey("PL_BACKGROUND"))
			{
				Singleton<MC_GameMaster>.getInstance.sPaymentLoginBonusBackground = (string)dicJson["PL_BACKGROUND"];
			}
			if (dicJson.ContainsKey("PL_IS_LAST_DAY"))
			{
				// Kept as an int parsed from the reply, unlike NL_IS_LOGIN_BONUS_7DAYS, which goes
				// through bool.Parse.
				Singleton<MC_GameMaster>.getInstance.nPaymentLoginBonusIsLasyDay = int.Parse(dicJson["PL_IS_LAST_DAY"].ToString());
			}
			// Unlike every other scalar key, this flag is reset to 0 when it is absent or null. A
			// reply without it therefore turns the flag off instead of keeping the previous value.
			if (dicJson.ContainsKey("PL_PAYMENT_LOGIN_BONUS_ENABLED") && dicJson["PL_PAYMENT_LOGIN_BONUS_ENABLED"] != null)
			{
				Singleton<MC_GameMaster>.getInstance.nLoginBonusEnabled = int.Parse(dicJson["PL_PAYMENT_LOGIN_BONUS_ENABLED"].ToString());
			}
			else
			{
				Singleton<MC_GameMaster>.getInstance.nLoginBonusEnabled = 0;
			}
			// The rookie, comeback and normal groups repeat the payment pattern: list tables
			// first, then counts and background strings.
			if (dicJson.ContainsKey("RL_L_ROOKIE_BONUS"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_ROOKIE_BONUS>((Dictionary<string, object>)dicJson["RL_L_ROOKIE_BONUS"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_ROOKIE_BONUS>(Singleton<MC_GameData>.getInstance.listL_RookieBonus);
			}
			if (dicJson.ContainsKey("RL_L_ITEM_INFO"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_ROOKIE_LOGIN_BONUS_ITEM_INFO>((Dictionary<string, object>)dicJson["RL_L_ITEM_INFO"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_ROOKIE_LOGIN_BONUS_ITEM_INFO>(Singleton<MC_GameData>.getInstance.listL_RookieLoginBonusItemInfo);
			}
			if (dicJson.ContainsKey("RL_L_ITEM_INFO_NEXT"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT>((Dictionary<string, object>)dicJson["RL_L_ITEM_INFO_NEXT"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT>(Singleton<MC_GameData>.getInstance.listL_RookieLoginBonusItemInfoNext);
			}
			if (dicJson.ContainsKey("RL_LOGIN_COUNT"))
			{
				Singleton<MC_GameMaster>.getInstance.nRookieBonusLoginCount = int.Parse(dicJson["RL_LOGIN_COUNT"].ToString());
			}
			if (dicJson.ContainsKey("RL_BACKGROUND"))
			{
				// A (string) cast throws InvalidCastException if the value is another type, while
				// a null value passes and stores null.
				Singleton<MC_GameMaster>.getInstance.sRookieBonusBackground = (string)dicJson["RL_BACKGROUND"];
			}
			if (dicJson.ContainsKey("RL_BACKGROUND_TODAY"))
			{
				Singleton<MC_GameMaster>.getInstance.sRookieBonusBackgroundToday = (string)dicJson["RL_BACKGROUND_TODAY"];
			}
			if (dicJson.ContainsKey("RL_BACKGROUND_TOMORROW"))
			{
				Singleton<MC_GameMaster>.getInstance.sRookieBonusBackgroundTomorrow = (string)dicJson["RL_BACKGROUND_TOMORROW"];
			}
			if (dicJson.ContainsKey("CL_L_COMEBACK_BONUS"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_COMEBACK_BONUS>((Dictionary<string, object>)dicJson["CL_L_COMEBACK_BONUS"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_COMEBACK_BONUS>(Singleton<MC_GameData>.getInstance.listL_ComebackBonus);
			}
			if (dicJson.ContainsKey("CL_L_ITEM_INFO"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_COMEBACK_LOGIN_BONUS_ITEM_INFO>((Dictionary<string, object>)dicJson["CL_L_ITEM_INFO"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_COMEBACK_LOGIN_BONUS_ITEM_INFO>(Singleton<MC_GameData>.getInstance.listL_ComebackLoginBonusItemInfo);
			}
			if (dicJson.ContainsKey("CL_L_ITEM_INFO_NEXT"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT>((Dictionary<string, object>)dicJson["CL_L_ITEM_INFO_NEXT"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT>(Singleton<MC_GameData>.getInstance.listL_ComebackLoginBonusItemInfoNext);
			}
			if (dicJson.ContainsKey("CL_LOGIN_COUNT"))
			{
				Singleton<MC_GameMaster>.getInstance.nComebackBonusLoginCount = int.Parse(dicJson["CL_LOGIN_COUNT"].ToString());
			}
			if (dicJson.ContainsKey("CL_BACKGROUND"))
			{
				Singleton<MC_GameMaster>.getInstance.sComebackBonusBackground = (string)dicJson["CL_BACKGROUND"];
			}
			if (dicJson.ContainsKey("CL_BACKGROUND_TODAY"))
			{
				Singleton<MC_GameMaster>.getInstance.sComebackBonusBackgroundToday = (string)dicJson["CL_BACKGROUND_TODAY"];
			}
			if (dicJson.ContainsKey("CL_BACKGROUND_TOMORROW"))
			{
				Singleton<MC_GameMaster>.getInstance.sComebackBonusBackgroundTomorrow = (string)dicJson["CL_BACKGROUND_TOMORROW"];
			}
			if (dicJson.ContainsKey("NL_L_LOGIN_BONUS"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_LOGIN_BONUS>((Dictionary<string, object>)dicJson["NL_L_LOGIN_BONUS"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_LOGIN_BONUS>(Singleton<MC_GameData>.getInstance.listL_LoginBonus);
			}
			if (dicJson.ContainsKey("NL_L_ITEM_INFO"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_LOGIN_BONUS_ITEM_INFO>((Dictionary<string, object>)dicJson["NL_L_ITEM_INFO"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_LOGIN_BONUS_ITEM_INFO>(Singleton<MC_GameData>.getInstance.listL_LoginBonusItemInfo);
			}
			if (dicJson.ContainsKey("NL_LOGIN_MONTH"))
			{
				Singleton<MC_GameMaster>.getInstance.nLoginBonusLoginMonth = int.Parse(dicJson["NL_LOGIN_MONTH"].ToString());
			}
			if (dicJson.ContainsKey("NL_LOGIN_COUNT"))
			{
				Singleton<MC_GameMaster>.getInstance.nLoginBonusLoginCount = int.Parse(dicJson["NL_LOGIN_COUNT"].ToString());
			}
			if (dicJson.ContainsKey("NL_BACKGROUND"))
			{
				Singleton<MC_GameMaster>.getInstance.sLoginBonusBackground = (string)dicJson["NL_BACKGROUND"];
			}
			if (dicJson.ContainsKey("NL_IS_LOGIN_BONUS_7DAYS"))
			{
				// bool.Parse accepts only "True" or "False", ignoring case and surrounding
				// whitespace. A decoded 1 or 0 would therefore throw FormatException.
				Singleton<MC_GameMaster>.getInstance.bLoginBonusIs7days = bool.Parse(dicJson["NL_IS_LOGIN_BONUS_7DAYS"].ToString());
			}
			if (dicJson.ContainsKey("NL_L_LOGIN_BONUS_7DAYS"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_LOGIN_BONUS_7DAYS>((Dictionary<string, object>)dicJson["NL_L_LOGIN_BONUS_7DAYS"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_LOGIN_BONUS_7DAYS>(Singleton<MC_GameData>.getInstance.listL_LoginBonus7Days);
			}
			if (dicJson.ContainsKey("NL_L_LOGIN_BONUS_7DAYS_ITEM_INFO"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_LOGIN_BONUS_7DAYS_ITEM_INFO>((Dictionary<string, object>)dicJson["NL_L_LOGIN_BONUS_7DAYS_ITEM_INFO"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_LOGIN_BONUS_7DAYS_ITEM_INFO>(Singleton<MC_GameData>.getInstance.listL_LoginBonus7DaysItemInfo);
			}
			if (dicJson.ContainsKey("NL_LOGIN_BONUS_7DAYS_SEAT_ID"))
			{
				Singleton<MC_GameMaster>.getInstance.nLoginBonus7DaysSeatId = int.Parse(dicJson["NL_LOGIN_BONUS_7DAYS_SEAT_ID"].ToString());
			}
			if (dicJson.ContainsKey("NL_LOGIN_BONUS_7DAYS_COUNT"))
			{
				Singleton<MC_GameMaster>.getInstance.nLoginBonus7DaysCount = int.Parse(dicJson["NL_LOGIN_BONUS_7DAYS_COUNT"].ToString());
			}
			if (dicJson.ContainsKey("NL_LOGIN_BONUS_7DAYS_BACKGROUND"))
			{
				Singleton<MC_GameMaster>.getInstance.sLoginBonus7DaysBackground = (string)dicJson["NL_LOGIN_BONUS_7DAYS_BACKGROUND"];
			}
			if (dicJson.ContainsKey("NL_LOGIN_COMBO_COUNT"))
			{
				Singleton<MC_GameMaster>.getInstance.nLoginComboCount = int.Parse(dicJson["NL_LOGIN_COMBO_COUNT"].ToString());
			}
			if (dicJson.ContainsKey("NL_LOGIN_MONTH_TOTAL_COUNT"))
			{
				Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalCount = int.Parse(dicJson["NL_LOGIN_MONTH_TOTAL_COUNT"].ToString());
			}
			if (dicJson.ContainsKey("NL_LOGIN_MONTH_TOTAL_REWARD_DAYS"))
			{
				Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalRewardDays = int.Parse(dicJson["NL_LOGIN_MONTH_TOTAL_REWARD_DAYS"].ToString());
			}
			if (dicJson.ContainsKey("NL_LOGIN_MONTH_TOTAL_REWARD_NAME"))
			{
				Singleton<MC_GameMaster>.getInstance.sLoginMonthTotalRewardName = (string)dicJson["NL_LOGIN_MONTH_TOTAL_REWARD_NAME"];
			}
			if (dicJson.ContainsKey("NL_LOGIN_MONTH_TOTAL_REWARD_ASSET_PATH"))
			{
				Singleton<MC_GameMaster>.getInstance.sLoginMonthTotalRewardAssetPath = (string)dicJson["NL_LOGIN_MONTH_TOTAL_REWARD_ASSET_PATH"];
			}
			if (dicJson.ContainsKey("NL_LOGIN_MONTH_TOTAL_REWARD_ASSET_NAME"))
			{
				Singleton<MC_GameMaster>.getInstance.sLoginMonthTotalRewardAssetName = (string)dicJson["NL_LOGIN_MONTH_TOTAL_REWARD_ASSET_NAME"];
			}
			if (dicJson.ContainsKey("NL_LOGIN_MONTH_TOTAL_REWARD_CARD_ATTRIBUTE_TYPE"))
			{
				Singleton<MC_GameMaster>.getInstance.nLoginMonthTotalRewardCardAttributeType = int.Parse(dicJson["NL_LOGIN_MONTH_TOTAL_REWARD_CARD_ATTRIBUTE_TYPE"].ToString());
			}
			// Present, friend yell and talk data follow, with the same key-guarded pattern.
			if (dicJson.ContainsKey("PR_L_PRESENT_RESERVED"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_PRESENT_RESERVED>((Dictionary<string, object>)dicJson["PR_L_PRESENT_RESERVED"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_PRESENT_RESERVED>(Singleton<MC_GameData>.getInstance.listL_PresentReserved);
			}
			if (dicJson.ContainsKey("PR_L_PRESENT_RESERVED_ITEM"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_PRESENT_RESERVED_ITEM>((Dictionary<string, object>)dicJson["PR_L_PRESENT_RESERVED_ITEM"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_PRESENT_RESERVED_ITEM>(Singleton<MC_GameData>.getInstance.listL_PresentReservedItem);
			}
			if (dicJson.ContainsKey("FY_FRIEND_NUM"))
			{
				Singleton<MC_GameMaster>.getInstance.nFriendYellBonusFriendNum = int.Parse(dicJson["FY_FRIEND_NUM"].ToString());
			}
			if (dicJson.ContainsKey("FY_OTHER_NUM"))
			{
				Singleton<MC_GameMaster>.getInstance.nFriendYellBonusOtherNum = int.Parse(dicJson["FY_OTHER_NUM"].ToString());
			}
			if (dicJson.ContainsKey("FY_TOTAL_POINT"))
			{
				Singleton<MC_GameMaster>.getInstance.nFriendYellBonusTotalPoint = int.Parse(dicJson["FY_TOTAL_POINT"].ToString());
			}
			// The field is reset to -1 before the check. If HT_NEXT_TALK_ID is missing or null, it
			// holds -1 instead of an id left from an earlier call.
			Singleton<MC_GameMaster>.getInstance.nNextUserTalkId = -1;
			if (dicJson.ContainsKey("HT_NEXT_TALK_ID") && dicJson["HT_NEXT_TALK_ID"] != null)
			{
				Singleton<MC_GameMaster>.getInstance.nNextUserTalkId = int.Parse(dicJson["HT_NEXT_TALK_ID"].ToString());
			}
			if (dicJson.ContainsKey("HT_L_TALK"))
			{
				Singleton<MC_GameData>.getInstance.setParams<L_TALK>((Dictionary<string, object>)dicJson["HT_L_TALK"]);
				Singleton<MC_LocalData>.getInstance.saveData<L_TALK>(Singleton<MC_GameData>.getInstance.listL_Talk);
			}
			if (dicJson.ContainsKey("L_ITEM_LIST"))
			{
				// The null is cast so the loadData overload that takes a condition dictionary is
				// chosen. The cache is loaded before the received rows are applied, so the merge
				// below starts from the rows stored before this reply.
				List<L_ITEM_LIST> cachedItemList = Singleton<MC_LocalData>.getInstance.loadData<L_ITEM_LIST>((Dictionary<string, object>)null, MC_LocalData.E_CONDITION.AND);
				Singleton<MC_GameData>.getInstance.setParams<L_ITEM_LIST>((Dictionary<string, object>)dicJson["L_ITEM_LIST"]);
				// This save holds only the received rows. The merged list is saved again after the
				// loop, and that becomes the final local copy.
				Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(Singleton<MC_GameData>.getInstance.listL_ItemList);
				// Merge: every cached row whose ITEM_ID matches a received row is replaced by it.
				// For example, a cache of ids 1, 2, 3 and a response of 2 and 5 gives 1, new 2, 3, 5.
				// A received item whose id is not already cached, like 5, is appended, and cached
				// items absent from the response stay as they were.
				for (int i = 0; i < Singleton<MC_GameData>.getInstance.listL_ItemList.Count; i++)
				{
					bool bFound = false;
					// The inner loop does not stop at the first match. If the cache holds
					// duplicate ITEM_IDs, every copy is replaced. The work grows as received rows
					// times cached rows.
					for (int j = 0; j < cachedItemList.Count; j++)
					{
						if (cachedItemList[j].ITEM_ID == Singleton<MC_GameData>.getInstance.listL_ItemList[i].ITEM_ID)
						{
							cachedItemList[j] = Singleton<MC_GameData>.getInstance.listL_ItemList[i];
							bFound = true;
						}
					}
					if (!bFound)
					{
						cachedItemList.Add(Singleton<MC_GameData>.getInstance.listL_ItemList[i]);
					}
				}
				// The merged list replaces the MC_GameData list, so later readers see cached and
				// newly received items together.
				Singleton<MC_GameData>.getInstance.listL_ItemList = cachedItemList;
				Singleton<MC_LocalData>.getInstance.saveData<L_ITEM_LIST>(cachedItemList);
			}
			// SetU_Status receives the whole reply dictionary, not a sub-entry, and runs only for
			// replies without error.
			MC_User.SetU_Status(dicJson);
			// The callback gets true only when the transfer unit reached DONE. Any other state
			// still calls onConnected, with false, after all the fields above were applied.
			if (wwwUnit.state == global::Net_wwwMng.E_WWW_STATE.DONE)
			{
				onConnected(true);
			}
			else
			{
				onConnected(false);
			}
			// COMPLETE is set only after the callback returns, so code inside the callback still
			// sees the earlier eApiState.
			eApiState = MC_ApiMng.E_API_STATE.COMPLETE;
		}
	}
}
