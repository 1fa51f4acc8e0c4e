/*
 * Holds every table as a public field and finds fields by reflection on their declared type, not
 * their name. A row type T lives in the field typed T, List<T> or Dictionary<string, T>, and an
 * accessor for a type with no such field throws ArgumentException. Replacing methods put new
 * objects in the fields. The merge methods and setParams with bNewList false change the existing
 * objects, so code holding a reference sees the change. The constructor and init empty all fields
 * the same way. Only the type-list methods read field names, by their c, list and dic prefixes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// APIの応答とローカルデータから読んだテーブルを持つ. 行の型ごとに, 単体(cX), 一覧(listX), キー付き(dicX, キーは文字列)の
/// フィールドが一つずつある; setParams などは型からフィールドを決める.
/// </summary>
public class MC_GameData : Singleton<MC_GameData>
{
	#region 単体 (setParam)
	public L_CARD cL_Card;
	public L_CARD_POWER cL_CardPower;
	public L_FRIEND cL_Friend;
	public L_PAYMENT cL_Payment;
	public L_TEMP_PVP_STATUS cL_TempPvpStatus;
	public L_TEMP_STAGE cL_TempStage;
	public L_TEMP_STATUS cL_TempStatus;
	public RESULT cResult;
	public U_QUEST cU_Quest;
	public U_STATUS cU_Status;
	public U_TRANSFER cU_Transfer;
	#endregion

	#region 一覧 (setParams)
	public List<CNT_LIST> listCntList;
	public List<DELETE_AVATAR_ITEM_ID_LIST> listDeleteAvatarItemIdList;
	public List<DELETE_CARD_ID_LIST> listDeleteCardIdList;
	public List<ID_LIST> listIdList;
	public List<INT_LIST> listIntList;
	public List<ITEM_ID_LIST> listItemIdList;
	public List<L_AREA_BGM> listL_AreaBgm;
	public List<L_AREA_STATUS> listL_AreaStatus;
	public List<L_AREA_TALK> listL_AreaTalk;
	public List<L_BONUS_REWARD> listL_BonusReward;
	public List<L_BOOK> listL_Book;
	public List<L_BOX_GACHA> listL_BoxGacha;
	public List<L_BOX_GACHA_LIST> listL_BoxGachaList;
	public List<L_BREAKING_NEWS> listL_BreakingNews;
	public List<L_CARD> listL_Card;
	public List<L_CARD_POWER> listL_CardPower;
	public List<L_COMEBACK_BONUS> listL_ComebackBonus;
	public List<L_COMEBACK_LOGIN_BONUS_ITEM_INFO> listL_ComebackLoginBonusItemInfo;
	public List<L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT> listL_ComebackLoginBonusItemInfoNext;
	public List<L_DECK_EVENT_SPECIAL_CARD> listL_DeckEventSpecialCard;
	public List<L_DECK_SPECIAL_CARD> listL_DeckSpecialCard;
	public List<L_DECK_STATUS> listL_DeckStatus;
	public List<L_DOUBLE> listL_Double;
	public List<L_EVENT_POINT> listL_EventPoint;
	public List<L_EVENT_QUEST_START_DETAIL_DATE> listL_EventQuestStartDetailDate;
	public List<L_EXCHANGE> listL_Exchange;
	public List<L_EXCHANGE_EVENT_GROUP> listL_ExchangeEventGroup;
	public List<L_EXCHANGE_ITEM> listL_ExchangeItem;
	public List<L_FRIEND> listL_Friend;
	public List<L_GACHA_LIST> listL_GachaList;
	public List<L_GACHA_MENU> listL_GachaMenu;
	public List<L_GACHA_RATE> listL_GachaRate;
	public List<L_ITEM_LIST> listL_ItemList;
	public List<L_LIMITED_GACHA_TICKET> listL_LimitedGachaTicket;
	public List<L_LOGIN_BONUS> listL_LoginBonus;
	public List<L_LOGIN_BONUS_7DAYS> listL_LoginBonus7Days;
	public List<L_LOGIN_BONUS_7DAYS_ITEM_INFO> listL_LoginBonus7DaysItemInfo;
	public List<L_LOGIN_BONUS_ITEM_INFO> listL_LoginBonusItemInfo;
	public List<L_MISSION> listL_Mission;
	public List<L_MISSION_EVENT_GROUP> listL_MissionEventGroup;
	public List<L_MUSIC_VOLTAGE_REWARD> listL_MusicVoltageReward;
	public List<L_PAYMENT> listL_Payment;
	public List<L_PAYMENT_ITEM> listL_PaymentItem;
	public List<L_PAYMENT_LOGIN_BONUS> listL_PaymentLoginBonus;
	public List<L_PAYMENT_LOGIN_BONUS_ITEM_INFO> listL_PaymentLoginBonusItemInfo;
	public List<L_PRESENT> listL_Present;
	public List<L_PRESENT_RESERVED> listL_PresentReserved;
	public List<L_PRESENT_RESERVED_ITEM> listL_PresentReservedItem;
	public List<L_QUEST_START_DETAIL_DATE> listL_QuestStartDetailDate;
	public List<L_REWARD> listL_Reward;
	public List<L_ROOKIE_BONUS> listL_RookieBonus;
	public List<L_ROOKIE_LOGIN_BONUS_ITEM_INFO> listL_RookieLoginBonusItemInfo;
	public List<L_ROOKIE_LOGIN_BONUS_ITEM_INFO_NEXT> listL_RookieLoginBonusItemInfoNext;
	public List<L_SHORT_NEWS> listL_ShortNews;
	public List<L_SPECIAL_GACHA> listL_SpecialGacha;
	public List<L_STAGE_MAP_MELOPY_TEXT> listL_StageMapMelopyText;
	public List<L_STAGE_MAP_STATUS> listL_StageMapStatus;
	public List<L_STAGE_PICTURE_STATUS> listL_StagePictureStatus;
	public List<L_STAGE_STATUS> listL_StageStatus;
	public List<L_STAGE_TALK> listL_StageTalk;
	public List<L_SYNC_TABLE> listL_SyncTable;
	public List<L_TALK> listL_Talk;
	public List<L_TEMP_AVATAR_SKILL> listL_TempAvatarSkill;
	public List<L_TEMP_BATTLE_SKILL> listL_TempBattleSkill;
	public List<L_TEMP_BONUS_CHARACTER> listL_TempBonusCharacter;
	public List<L_TEMP_BONUS_SYMBOL> listL_TempBonusSymbol;
	public List<L_TEMP_BONUS_VOLUME> listL_TempBonusVolume;
	public List<L_TEMP_BREAK_TILE> listL_TempBreakTile;
	public List<L_TEMP_CAST_STATUS> listL_TempCastStatus;
	public List<L_TEMP_DAMAGE_EFFECT> listL_TempDamageEffect;
	public List<L_TEMP_DECK> listL_TempDeck;
	public List<L_TEMP_DOOR> listL_TempDoor;
	public List<L_TEMP_EFFECT_TILE> listL_TempEffectTile;
	public List<L_TEMP_ENEMY> listL_TempEnemy;
	public List<L_TEMP_ENEMY_DETAIL> listL_TempEnemyDetail;
	public List<L_TEMP_ENEMY_DROP> listL_TempEnemyDrop;
	public List<L_TEMP_EVENT_POINT> listL_TempEventPoint;
	public List<L_TEMP_FRIEND> listL_TempFriend;
	public List<L_TEMP_GOAL> listL_TempGoal;
	public List<L_TEMP_GP> listL_TempGp;
	public List<L_TEMP_NOTE> listL_TempNote;
	public List<L_TEMP_NPC> listL_TempNpc;
	public List<L_TEMP_PREPARE> listL_TempPrepare;
	public List<L_TEMP_PVP_DECK> listL_TempPvpDeck;
	public List<L_TEMP_PVP_LOG> listL_TempPvpLog;
	public List<L_TEMP_PVP_OPPENENT> listL_TempPvpOppenent;
	public List<L_TEMP_PVP_USER> listL_TempPvpUser;
	public List<L_TEMP_RECOVERY> listL_TempRecovery;
	public List<L_TEMP_SIGNBOARD> listL_TempSignboard;
	public List<L_TEMP_SKILL> listL_TempSkill;
	public List<L_TEMP_SKILL_FLOOR> listL_TempSkillFloor;
	public List<L_TEMP_SKILL_UPPER> listL_TempSkillUpper;
	public List<L_TEMP_SWITCH> listL_TempSwitch;
	public List<L_TEMP_TREASURE> listL_TempTreasure;
	public List<L_TEMP_UNLOCK> listL_TempUnlock;
	public List<L_TEMP_UNLOCK_KEY> listL_TempUnlockKey;
	public List<L_TEMP_WARP> listL_TempWarp;
	public List<L_USER_AVATAR> listL_UserAvatar;
	public List<L_USER_AVATAR_BOOK> listL_UserAvatarBook;
	public List<L_USER_AVATAR_HOME> listL_UserAvatarHome;
	public List<L_USER_AVATAR_ITEM> listL_UserAvatarItem;
	public List<L_USER_AVATAR_MATERIAL> listL_UserAvatarMaterial;
	public List<M_AREA> listM_Area;
	public List<M_ATTRIBUTE> listM_Attribute;
	public List<M_ATTRIBUTE_EFFECTIVE> listM_AttributeEffective;
	public List<M_AVATAR_ANIMATION> listM_AvatarAnimation;
	public List<M_AVATAR_ITEM> listM_AvatarItem;
	public List<M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM> listM_AvatarItemRankUpMaterialItem;
	public List<M_BATTLE_SOUND> listM_BattleSound;
	public List<M_BGM> listM_Bgm;
	public List<M_CHARACTER> listM_Character;
	public List<M_EFFECT> listM_Effect;
	public List<M_EVENT> listM_Event;
	public List<M_EVENT_QUEST> listM_EventQuest;
	public List<M_GACHA_BANNER> listM_GachaBanner;
	public List<M_GACHA_TOP_ICON> listM_GachaTopIcon;
	public List<M_HOME_BANNER> listM_HomeBanner;
	public List<M_HOME_UNDER_ICON> listM_HomeUnderIcon;
	public List<M_INFORMATION> listM_Information;
	public List<M_MASTER_MANAGEMENT> listM_MasterManagement;
	public List<M_MUSIC> listM_Music;
	public List<M_PAYMENT_BANNER> listM_PaymentBanner;
	public List<M_QUEST> listM_Quest;
	public List<M_QUEST_BANNER> listM_QuestBanner;
	public List<M_SETTING> listM_Setting;
	public List<M_SOUND> listM_Sound;
	public List<M_STAGE> listM_Stage;
	public List<M_TARGET> listM_Target;
	public List<M_TARGET_CHARACTER> listM_TargetCharacter;
	public List<M_TARGET_SET> listM_TargetSet;
	public List<M_TEXT> listM_Text;
	public List<M_TIPS_LIST> listM_TipsList;
	public List<M_TUTORIAL_NAVI_LIST> listM_TutorialNaviList;
	public List<M_TWITTER> listM_Twitter;
	public List<QUEST_LIMIT_CHECK_DATA> listQuest_Limit_Check_Data;
	public List<U_BACKGROUND> listU_Bg;
	public List<U_DECK> listU_Deck;
	public List<U_DECK_STATUS> listU_DeckStatus;
	public List<U_EVENT> listU_Event;
	public List<U_EVENT_DETAIL> listU_EventDetail;
	public List<U_EVENT_POINT> listU_EventPoint;
	public List<U_MATERIAL> listU_Material;
	public List<U_PVP_DECK> listU_PvPDeck;
	public List<U_PVP_DECK_STATUS> listU_PvPDeckStatus;
	public List<U_QUEST_DETAIL> listU_QuestDetail;
	public List<U_RAID_DECK> listU_RaidDeck;
	public List<U_RAID_DECK_STATUS> listU_RaidDeckStatus;
	public List<U_TALK> listU_Talk;
	#endregion

	#region キー付き (setParamDic)
	public Dictionary<string, L_CARD> dicL_Card;
	public Dictionary<string, L_CARD_POWER> dicL_CardPower;
	public Dictionary<string, L_USER_AVATAR_BOOK> dicL_UserAvatarBook;
	public Dictionary<string, L_USER_AVATAR_ITEM> dicL_UserAvatarItem;
	public Dictionary<string, M_ASSET_BUNDLE_LIST_2> dicM_AssetBundleList2;
	public Dictionary<string, M_AVATAR_ITEM> dicM_AvatarItem;
	public Dictionary<string, M_BACKGROUND> dicM_Background;
	public Dictionary<string, M_CARD> dicM_Card;
	public Dictionary<string, M_CHARA_SOUND> dicM_CharaSound;
	public Dictionary<string, M_TALK> dicM_Talk;
	public Dictionary<string, U_TUTORIAL> dicU_Tutorial;
	#endregion

	public MC_GameData()
	{
		// Every field gets an instance right away, so no table is null after construction.
		resetAll();
	}

	public void init()
	{
		resetAll();
	}

	/// <summary>
	/// 全てのテーブルを空にする
	/// </summary>
	public void resetAll()
	{
		foreach (FieldInfo info in _fields())
		{
			// Lists and dictionaries become empty, and each single-row field gets a new default
			// object; this needs a public parameterless constructor, or CreateInstance throws.
			info.SetValue(this, Activator.CreateInstance(info.FieldType));
		}
	}

	#region 一覧

	/// <summary>
	/// 応答の行で一覧を置き換える. bNewList が false なら今の一覧のオブジェクトを空にして入れ直す
	/// (その一覧を持っている所からも新しい行が見える).
	/// </summary>
	public void setParams<T>(Dictionary<string, object> dicParam, bool bNewList = true) where T : new()
	{
		// Conversion happens first, so if it throws, the field is left untouched.
		List<T> listData = MC_Master.convartClass_fromDics<T>(dicParam);
		if (bNewList)
		{
			// Replaces the field's reference; code still holding the old list keeps the old rows.
			_field(typeof(List<T>)).SetValue(this, listData);
			return;
		}
		List<T> listNow = getParams<T>();
		// Clears and refills the same list object in place.
		listNow.Clear();
		listNow.AddRange(listData);
	}

	public List<T> getParams<T>()
	{
		// Throws ArgumentException through _field if no List<T> field exists.
		return (List<T>)_field(typeof(List<T>)).GetValue(this);
	}

	/// <summary>
	/// 一覧をその行の写しにする
	/// </summary>
	public void copyParams<T>(List<T> listData)
	{
		// Shallow copy: later changes to the caller's list do not reach this one, but the row
		// objects are shared.
		_field(typeof(List<T>)).SetValue(this, new List<T>(listData));
	}

	/// <summary>
	/// 一覧の後ろに行を足す (分けて届いた続き)
	/// </summary>
	public void mergeParams<T>(List<T> listData)
	{
		// Appends without checking for duplicates, so rows sent twice are kept twice.
		getParams<T>().AddRange(listData);
	}

	#endregion

	#region 単体

	public void setParam<T>(Dictionary<string, object> dicParam) where T : new()
	{
		// Replaces the whole row object in the single-row field.
		_field(typeof(T)).SetValue(this, MC_Master.convartClass_fromDic<T>(dicParam));
	}

	#endregion

	#region キー付き

	/// <summary>
	/// 応答の行を列 sKey の値をキーにして置き換える
	/// </summary>
	public void setParamDic<T>(Dictionary<string, object> dicParam, string sKey) where T : new()
	{
		// sKey names the column whose value becomes each row's key.
		_field(typeof(Dictionary<string, T>)).SetValue(this, MC_Master.convartClassDic_fromDics<T>(dicParam, sKey));
	}

	public Dictionary<string, T> getParamDic<T>()
	{
		// Returns the stored dictionary itself, so changes to it change the table.
		return (Dictionary<string, T>)_field(typeof(Dictionary<string, T>)).GetValue(this);
	}

	/// <summary>
	/// 行を足す. 同じキーの行があればその行に値を写す (DB_TableBase.copy).
	/// </summary>
	public void mergeParamDic<T>(Dictionary<string, T> dicData)
	{
		// Keys not yet present are added and keys already present are updated. For example,
		// holding keys 10 and 12 and merging 10 and 11 updates row 10, adds 11 and keeps 12.
		Dictionary<string, T> dicNow = getParamDic<T>();
		foreach (KeyValuePair<string, T> pair in dicData)
		{
			T cNow;
			// An existing DB_TableBase row is copied into rather than replaced, so references to
			// that row see the new values; any other value is overwritten.
			if (dicNow.TryGetValue(pair.Key, out cNow) && cNow is DB_TableBase)
			{
				((DB_TableBase)(object)cNow).copy(pair.Value);
			}
			else
			{
				dicNow[pair.Key] = pair.Value;
			}
		}
	}

	#endregion

	#region 型の一覧 (ローカルデータの削除用)

	/// <summary> 単体の行の型 </summary>
	public Type[] GetTypeData()
	{
		// Single-row fields give their own type: cU_Status yields U_STATUS.
		return _types("c", 0);
	}

	/// <summary> 一覧の行の型 </summary>
	public Type[] GetTypeDataList()
	{
		// List fields give their element type: listL_Card yields L_CARD.
		return _types("list", 1);
	}

	/// <summary> キー付きの行の型 </summary>
	public Type[] GetTypeDataDic()
	{
		// Dictionary fields give their value type: dicM_Card yields M_CARD.
		return _types("dic", 2);
	}

	/// <summary>
	/// 名前が sPrefix で始まるフィールドの行の型. nKind 0: フィールドの型, 1: List の要素, 2: Dictionary の値.
	/// </summary>
	private Type[] _types(string sPrefix, int nKind)
	{
		List<Type> listType = new List<Type>();
		foreach (FieldInfo info in _fields())
		{
			// Skips names without the prefix; for kind 0 it also skips generic fields, and for
			// kinds 1 and 2 it skips non-generic ones.
			if (!info.Name.StartsWith(sPrefix) || (nKind == 0) == info.FieldType.IsGenericType)
			{
				continue;
			}
			// GetGenericArguments()[nKind - 1] is the List element for kind 1 and, for kind 2, the
			// Dictionary value that follows the string key.
			listType.Add(nKind == 0 ? info.FieldType : info.FieldType.GetGenericArguments()[nKind - 1]);
		}
		return listType.ToArray();
	}

	#endregion

	private FieldInfo[] _fields()
	{
		// resetAll and every lookup act on exactly this set: the public instance fields of the
		// runtime type.
		return GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
	}

	/// <summary>
	/// その型のフィールド
	/// </summary>
	private FieldInfo _field(Type type)
	{
		// Returns the first field whose declared type equals type exactly; a base or derived type
		// does not match.
		foreach (FieldInfo info in _fields())
		{
			if (info.FieldType == type)
			{
				return info;
			}
		}
		// Reached when no field has that type, for example a row type with no table here.
		throw new ArgumentException("MC_GameData has no table of " + type);
	}
}
