/*
 * Holds state that outlives a single screen as public fields that any caller reads and writes
 * directly. This includes values copied out of API results, remembered tabs and scroll positions,
 * gacha, login-bonus, friend and payment flags, and a cache of the attribute-effectiveness master
 * table. The avatar lookups build a column-to-value filter and query MC_LocalData with it,
 * treating 0 for status or id as no filter. setAttributeEffective turns the master rows into a
 * two-level dictionary once, and getAttribute_Ratio reads it, so the setter must run before the
 * first ratio lookup.
 */
using System.Collections.Generic;
using UnityEngine;

public class MC_GameMaster : Singleton<MC_GameMaster>
{
	public enum E_NEWS_STATUS
	{
		NONE = 0,
		CREATED,
		CLOSED
	};

	/// <summary>
	/// NONE through PAY_COMP_END take 0 to 5 in declaration order, while END is pinned at 9, so the
	/// values 6 to 8 belong to no member.
	/// </summary>
	public enum E_PAY_STATUS
	{
		NONE = 0,
		WAIT,
		PAY_BUY_START, PAY_BUY_END,
		PAY_COMP_START, PAY_COMP_END,
		END = 9
	};

	/// APIResult受け渡し用変数

	public int nInvitationIsSuccess;
	/// <summary>
	/// String fields start as string.Empty rather than null. Int fields without an initializer stay
	/// 0, and reference fields without one stay null until something assigns them.
	/// </summary>
	public string sInvitationMessage = string.Empty;
	public int nFriendId;
	public int nIsOverCost;
	public string sComebackBonusBackground = string.Empty;
	public int nComebackBonusLoginCount;
	public string sComebackBonusBackgroundToday = string.Empty;
	public string sComebackBonusBackgroundTomorrow = string.Empty;
	public int nFriendYellBonusFriendNum;
	public int nFriendYellBonusOtherNum;
	public int nFriendYellBonusTotalPoint;
	public string sLoginBonusBackground = string.Empty;
	public int nLoginBonusLoginMonth;
	public int nLoginBonusLoginCount;
	public bool bLoginBonusIs7days;
	public int nLoginBonus7DaysSeatId;
	public int nLoginBonus7DaysCount;
	public string sLoginBonus7DaysBackground = string.Empty;
	public int nLoginComboCount;
	public int nLoginMonthTotalCount;
	public int nLoginMonthTotalRewardDays;
	public string sLoginMonthTotalRewardName = string.Empty;
	public string sLoginMonthTotalRewardAssetPath = string.Empty;
	public string sLoginMonthTotalRewardAssetName = string.Empty;
	/// <summary>
	/// Starts at -1 rather than the 0 that the neighbouring int fields get by default.
	/// </summary>
	public int nLoginMonthTotalRewardCardAttributeType = -1;
	public string sPaymentLoginBonusBackground = string.Empty;
	public int nPaymentLoginBonusLoginCount;
	public int nPaymentLoginBonusIsLasyDay;
	public int nPresentReservedPointer;
	public int nResumeQuestIsPlaying;
	public string sRookieBonusBackground = string.Empty;
	public string sRookieBonusBackgroundToday = string.Empty;
	public string sRookieBonusBackgroundTomorrow = string.Empty;
	public int nRookieBonusLoginCount;
	public int nNextUserTalkId;
	public int nMissionMissionType;
	public int nMissionMissionId;
	public int nMissionMissionIsClear;
	public U_QUEST cUserEventQuestUQuest;
	public U_EVENT cUserEventQuestUEvent;
	public U_STATUS cBeforeUStatus;
	public U_STATUS cUserEventQuestUStatus;
	public List<L_TEMP_RESULT_ITEM> cUserEventQuestResultItem;
	public List<L_DIALOG> cClearUserLDialog;
	public string sClearUserExResult = string.Empty;
	public List<L_USER_AVATAR> listU_Avatar;
	public string sUserEventQuestStageName = string.Empty;
	public int nUserEventQuestYellPoint;
	public int nUserEventQuestItemStatus;
	public int nUserEventQuestGetGp;
	public int nUserEventQuestGetExp;
	public int nUserEventQuestGetYell;
	public int nUserEventQuestGetNoteLv;
	public int nUserEventExpDouble;
	public int nUserEventGpDouble;
	public int nUserEventDropDouble;
	public List<L_TEMP_PVP_RESULT_ITEM> cPvPResultItem;
	public List<L_TEMP_PVP_LOG> cPvPTempLog;
	public U_STATUS cPvPBeforeUStatus;
	public int nPvPStatus;
	public int nUserTransferLv;
	public string sUserTransferUserName = string.Empty;
	public int nProfileStatus;
	public int nExchangeIsGivePresent;
	public int nExchangeErrCode;
	public string sExchangeErrMsg = string.Empty;
	public int nCostumeBoxErrCode;
	public int nCardBoxErrCode;
	public int nEventPointTabNo;
	public int nLimitedGachaTicketItemId;
	public string sLimitedGachaTicketName = string.Empty;
	public string sEventPointNowDate = string.Empty;
	public int nMasterTableDownloadCnt;
	public int nMasterTableDownloadMaxCnt;
	public string sMasterManagementNowDate = string.Empty;
	public string sMasterTableTableId = string.Empty;
	public string sMissionNowDate = string.Empty;
	public int nMissionBatchReceiveCount;
	public int nUserDeckStatusFriendSpecialCard;
	public int nUserDeckStatusFriendEventSpecialCard;
	public int nUserRaidDeckStatusFriendSpecialCard;
	public int nUserRaidDeckStatusFriendEventSpecialCard;
	public int nUserCardSuccess;
	public int nEventQuestStatus;
	public int nQuestLimitFlag;
	public List<QUEST_LIMIT_CHECK_DATA> nQuestLimitCheckData;
	public int nQuestStatus;
	/// <summary>
	/// Unlike listU_Avatar and the other lists without an initializer, this list, lCard, lCard2 and
	/// the voltage lists start as empty instances, so they can be iterated before any API result
	/// fills them.
	/// </summary>
	public List<L_USER_AVATAR_ITEM> listU_AvatarItem = new List<L_USER_AVATAR_ITEM>();
	public int nPvpStatus;
	public int nAvatarItemErrCode;
	public int nCampaignRewardIsSuccess;
	public string sCampaignRewardMessage = string.Empty;
	public bool bMissionRewardIsSuccess;
	public bool bMissionRewardIsBatch;
	public int nMissionRewardStatus;
	public int nMissionRewardMissionId;
	public List<int> listMissionRewardMissionId;
	public bool bPresentIsSuccess;
	public int nPresentPageNum;
	public int nUserStaminaErrCode;
	public int nAvatarErrCode;
	public int nCardStatus;
	public int nUserNameErrCode;
	public int nNoteLv;
	public string sPrevAppVersion = string.Empty;
	public int nAppExistNewVersion;
	public int nAppIsInitData;
	public int nGameCenterEnabled;
	public int nOpeningTalkId;
	public int nEventQuestIsPlaying;
	public int nQuestIsPlaying;
	public int nQuestIsRaid;
	public int nErrorCode;
	public string sSelectMusicAssetPath = string.Empty;
	public string sSelectMusicAssetFileName = string.Empty;
	public GameObject goSelectAreaObject;

	// お年賀受け取り用の変数
	public int nPresentListPageNum = 1;

	// API 
	public string sUserTableTableId = string.Empty;

	// 交換所画面で残しておきたいパラメータ達
	public ExchangeEventType eExchangeEventType;
	public ExchangeListType eExchangeListType;
	public int nExchangeBannerId;
	public L_EXCHANGE cL_ExchangeSelected;
	public L_EXCHANGE_ITEM[] cL_ExchangeItemSelected;
	public GameObject goExchangeItem;
	/// <summary>
	/// Scroll values start at 1f and keep whatever a screen last stored for as long as this
	/// instance lives.
	/// </summary>
	public float fExchangeDailyScrollValue = 1f;
	public float fExchangeEventScrollValue = 1f;
	public float fExchangeNormalScrollValue = 1f;

	// マーケットのスクロール記憶用変数
	public float ScrollValue = 1f;

	// ミッション画面で残しておきたいパラメータ達
	public MissionList.MissionEventType eMissionEventType = MissionList.MissionEventType.Daily;
	public MissionList.MissionListType eMissionListType;
	public L_MISSION cDetailMission;
	public int MissionId;
	public int MissionTypeId;
	public int nMissionBannerId;
	public MissionList.MissionDisplayStatusCode eMissionDisplayStatusCode = MissionList.MissionDisplayStatusCode.Normal;
	public float fMissionNormalScrollValue = 1f;
	public float fMissionEventScrollValue = 1f;
	public float fMissionDailyScrollValue = 1f;

	//画面がまたいでも必要になる変数
	public int howMuchCostToExpand = 1;
	/// <summary>
	/// nTabId, LastSelectedPvPDeckId, howMuchCostToExpand and GachaGroup start at 1, while
	/// LastSelectedDeckId starts at 0.
	/// </summary>
	public int nTabId = 1;
	public int LastSelectedPvPDeckId = 1;
	public int LastSelectedDeckId;
	public ItemList.E_ITEM_TYPES eItemEventType;

	// 候補日のカード
	public List<L_CARD> lCard = new List<L_CARD>();

	public List<L_CARD> lCard2 = new List<L_CARD>();
	public int GachaGroup = 1;

	//アバター整備時に確認する値
	private const int AVATAR_STATUS_NON = 0;

	/// <summary>
	/// AVATAR_STATUS_NON doubles as the no-filter marker for both status and id in GetUserAvatar.
	/// AVATAR_STATUS_ACTIVE is the status value GetUserActiveAvatar filters on.
	/// </summary>
	private const int AVATAR_STATUS_ACTIVE = 1;
	public List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> dicM_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM;
	private const int A_MODEL_FALSE = 0;
	private const int A_MODEL_TRUE = 1;
	public List<L_USER_AVATAR_ITEM> listL_UserAvatarItem;
	public List<L_USER_AVATAR_BOOK> listL_UserAvatarBook;
	public int nFavorite;
	public int avatarCharacterId;
	public int gachaId;
	public int gachaTimes;
	public int GachaListType;
	public GachaDetail.DialogType dialogType;
	public int gachaRetry;
	public int gachaStepUp;
	public int specialType;

	public L_GACHA_LIST listGachaEvent;

	//ごほうびガチャ確認値
	public int nGachaTicketFlag;
	public int nGachaTicketCount;

	// 限定ごほうびガチャ用 確認値
	public int nGachaTicketRankFlag;
	public int nGachaTicketRankCount;

	// BOXガチャ用 確認値
	public int nBoxGachaTicketRankCount; // 0以上なら有り
	public int nNextBoxFlag; // 再抽選を行なっているかのフラグ
	public int nResetBoxFlag; // ボックスガチャにリセットが必要かのフラグ
	public int nNextBoxDialogFlag;

	/// 音楽ゲームガチャゲージ演出確認パラメータ達
	public int nMaxVoltagePoint;
	public int nNowVoltagePoint;
	public int nBeforeVoltagePoint;
	public int nAfterVoltagePoint;
	public int nIsVoltageCount;
	public int nIsVoltageOverCount;
	public int nIsFeverSingle;
	public int nIsFeverTimeSingle;
	public int nIsFeverNTimes;
	public int nIsFeverTimeNTimes;
	public int nIsPurchaseGacha;
	public List<L_MUSIC_VOLTAGE_REWARD> listMusicVoltageReward = new List<L_MUSIC_VOLTAGE_REWARD>();
	public ID_LIST listMusicVoltageCardList = new ID_LIST();
	public ID_LIST listMusicVoltageIdList = new ID_LIST();
	public List<L_BONUS_REWARD> sBonus;

	//ログインボーナスパラメータ
	public int nLoginBonusId;
	public int nLoginBonusEnabled;

	//課金ステータス
	public E_PAY_STATUS ePayStatus;

	//ショップ管理
	public int nShopType;

	//フレンド管理
	public FriendMode TargetMode;
	public int TargetFriendId;
	public List<L_FRIEND> lFriend;
	public MC_CardList.E_CARD_SCENE eSceneId;
	public MC_CardList.CardListType eCardListType;

	//お知らせ
	public E_NEWS_STATUS eNewsStatus;

	//引き継ぎ情報
	public string sTransferPassword = string.Empty;
	public string sTransferCode = string.Empty;
	public int nTutorialSkip;

	//背景
	public int nBgId;

	//GameCenter
	public U_STATUS uGameCenterIDStatus;
	public int nGameCenterFlag;
	public int nKeyUnlockFlag;
	public int nBossAnimationFlag;

	//ゲート開放
	public int nAreaMapAnimationId;
	public bool bAreaMapAnimationFlag;
	public int nQuestTalkId;

	//選択中エリアID
	public int nSelectAreaId;

	//開発専用
	public int nBgmTabId;

	//メンテナンスコード
	public string sMaintenanceWord = string.Empty;
	public string stageObjName = string.Empty;
	public string sStageMapMelopyText = string.Empty;

	//マスタキャッシュ
	public Dictionary<int, Dictionary<int, float>> dicM_AttrEff;

	~MC_GameMaster()
	{
	}

	// ユーザーアバター情報の取得
	public L_USER_AVATAR GetUserActiveAvatar(int user_id)
	{
		// Filters on user and active status only; passing id 0 leaves the ID column out. The
		// result is null when no active avatar is stored.
		L_USER_AVATAR cL_USER_AVATAR = null;
		cL_USER_AVATAR = GetUserAvatar(user_id, AVATAR_STATUS_ACTIVE, 0);
		return (cL_USER_AVATAR);
	}

	/// <summary>
	/// ユーザーアバター情報の取得
	/// </summary>
	/// <param name="user_id">User identifier.</param>
	/// <param name="status">Status.</param>
	/// <param name="id">Identifier.</param>
	public L_USER_AVATAR GetUserAvatar(int user_id, int status, int id)
	{
		// Stays null, and is returned as null, when the query yields null or no rows.
		L_USER_AVATAR cL_USER_AVATAR = null;
		//ローカルデータから取得した判定データを入れておくDictionary
		Dictionary<string, object> dicAvatarData = new Dictionary<string, object>();
		// USER_ID is always part of the filter; IS_ACTIVE and ID are added only when nonzero.
		// Example: (5, 1, 0) gives {USER_ID: 5, IS_ACTIVE: 1}, while (5, 0, 0) gives {USER_ID: 5},
		// which matches every avatar of that user.
		dicAvatarData.Add("USER_ID", user_id);
		if(status != AVATAR_STATUS_NON)
		{
			dicAvatarData.Add("IS_ACTIVE", status);
		}
		if(id != AVATAR_STATUS_NON)
		{
			dicAvatarData.Add("ID", id);
		}
		List<L_USER_AVATAR> cL_USER_AVATAR_TMP = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR>(dicAvatarData);
		if(cL_USER_AVATAR_TMP != null && cL_USER_AVATAR_TMP.Count > 0)
		{
			//アバターが１つの状態で使用されているはずなので
			//最初のアバターデータを返す
			foreach(L_USER_AVATAR cData in cL_USER_AVATAR_TMP)
			{
				cL_USER_AVATAR = cData;
			}
		}
		return (cL_USER_AVATAR);
	}

	/// <summary>
	/// Looks up one avatar item by ID and returns the first matching row. When nothing matches, it
	/// returns a newly constructed L_USER_AVATAR_ITEM instead of null, so a null check cannot
	/// reveal a missing item.
	/// </summary>
	public L_USER_AVATAR_ITEM GetUserAvatarItem(int itemId)
	{
		//ローカルデータから取得した判定データを入れておくDictionary
		Dictionary<string, object> dicAvatarItemData = new Dictionary<string, object>();
		dicAvatarItemData.Add("ID", itemId);
		List<L_USER_AVATAR_ITEM> cL_USER_AVATAR_TMP = Singleton<MC_LocalData>.getInstance.loadData<L_USER_AVATAR_ITEM>(dicAvatarItemData);
		L_USER_AVATAR_ITEM cL_USER_AVATAR_ITEM = new L_USER_AVATAR_ITEM();
		if(cL_USER_AVATAR_TMP != null && cL_USER_AVATAR_TMP.Count > 0)
		{
			return cL_USER_AVATAR_TMP[0];
		}
		return cL_USER_AVATAR_ITEM;
	}

	/// <summary>
	/// Builds the cache only on the first call; later calls return at once, even with a different
	/// list, so the first data set is kept. Rows are grouped by FORMER_ID and then keyed by
	/// AHEAD_ID. A repeated pair overwrites the earlier value: rows (1, 2, 1.5) followed by (1, 2,
	/// 2.0) leave 2.0.
	/// </summary>
	public void setAttributeEffective(List<M_ATTRIBUTE_EFFECTIVE> listAttrEff)
	{
		if(dicM_AttrEff != null)
		{
			return;
		}

		dicM_AttrEff = new Dictionary<int, Dictionary<int, float>>();

		for(int ii = 0; ii < listAttrEff.Count; ii++)
		{
			if(!dicM_AttrEff.ContainsKey(listAttrEff[ii].FORMER_ID))
			{
				dicM_AttrEff.Add(listAttrEff[ii].FORMER_ID, new Dictionary<int ,float>());
			}

			if(!dicM_AttrEff[listAttrEff[ii].FORMER_ID].ContainsKey(listAttrEff[ii].AHEAD_ID))
			{
				dicM_AttrEff[listAttrEff[ii].FORMER_ID].Add(listAttrEff[ii].AHEAD_ID, listAttrEff[ii].VALUE);
			}
			else
			{
				dicM_AttrEff[listAttrEff[ii].FORMER_ID][listAttrEff[ii].AHEAD_ID] = listAttrEff[ii].VALUE;
			}
		}
	}

	/// <summary>
	/// Requires setAttributeEffective to have run, because dicM_AttrEff is dereferenced without a
	/// null check. Example: if only the pair (1, 2) was loaded, asking for former 1 and ahead 3
	/// yields 1f.
	/// </summary>
	public float getAttribute_Ratio(int nAttrFormer, int nAttrAhead)
	{
		//該当する属性補正を調べて返す、無ければ1.0
		if(dicM_AttrEff.ContainsKey(nAttrFormer) && dicM_AttrEff[nAttrFormer].ContainsKey(nAttrAhead))
		{
			return dicM_AttrEff[nAttrFormer][nAttrAhead];
		}
		return 1f;
	}
}
