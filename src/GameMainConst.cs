/// <summary>
/// クエストクリアの応答(とリクエスト)のキー名
/// </summary>
public static class GameMainConst
{
	/// <summary>
	/// Values are kept in ordinal order of their text, so a new key goes at its sorted place; for
	/// example, EXP_DOUBLE comes before EX_RESULT because 'P' sorts before '_'.
	/// </summary>
	public const string STRING_AREA_ID = "AREA_ID";
	public const string STRING_BOSS_ANIMATION_FLAG = "BOSS_ANIMATION_FLAG";
	public const string STRING_CONTINUE_COUNT = "CONTINUE_COUNT";
	public const string STRING_DROP_DOUBLE = "DROP_DOUBLE";
	/// <summary>
	/// EXP, GP and DROP each have a matching key ending in _DOUBLE, and both keys of a pair must be
	/// kept in step when renamed.
	/// </summary>
	public const string STRING_EXP = "EXP";
	public const string STRING_EXP_DOUBLE = "EXP_DOUBLE";
	public const string STRING_EX_RESULT = "EX_RESULT";
	/// <summary>
	/// Same text as the FRIEND_ID parameter that GetUserDeckStatusAPI writes as a literal, so
	/// changing it here does not change that request.
	/// </summary>
	public const string STRING_FRIEND_ID = "FRIEND_ID";
	public const string STRING_GP = "GP";
	public const string STRING_GP_DOUBLE = "GP_DOUBLE";
	public const string STRING_ITEM_STATUS = "ITEM_STATUS";
	/// <summary>
	/// Keys starting with L_ run from here to L_USER_AVATAR_MATERIAL, and L_TEMP_ keys are grouped
	/// inside them.
	/// </summary>
	public const string STRING_L_AREA_BGM = "L_AREA_BGM";
	public const string STRING_L_CARD = "L_CARD";
	public const string STRING_L_DIALOG = "L_DIALOG";
	public const string STRING_L_ITEM_LIST = "L_ITEM_LIST";
	public const string STRING_L_QUEST_START_DETAIL_DATE = "L_QUEST_START_DETAIL_DATE";
	public const string STRING_L_STAGE_MAP_MELOPY_TEXT = "L_STAGE_MAP_MELOPY_TEXT";
	public const string STRING_L_STAGE_MAP_STATUS = "L_STAGE_MAP_STATUS";
	public const string STRING_L_STAGE_PICTURE_STATUS = "L_STAGE_PICTURE_STATUS";
	public const string STRING_L_STAGE_STATUS = "L_STAGE_STATUS";
	public const string STRING_L_STAGE_TALK = "L_STAGE_TALK";
	public const string STRING_L_TEMP_DOOR = "L_TEMP_DOOR";
	public const string STRING_L_TEMP_ENEMY_DETAIL = "L_TEMP_ENEMY_DETAIL";
	public const string STRING_L_TEMP_GET_ITEM = "L_TEMP_GET_ITEM";
	public const string STRING_L_TEMP_GOAL = "L_TEMP_GOAL";
	public const string STRING_L_TEMP_GP = "L_TEMP_GP";
	public const string STRING_L_TEMP_NOTE = "L_TEMP_NOTE";
	public const string STRING_L_TEMP_NPC = "L_TEMP_NPC";
	public const string STRING_L_TEMP_RESULT_ITEM = "L_TEMP_RESULT_ITEM";
	public const string STRING_L_TEMP_SWITCH = "L_TEMP_SWITCH";
	public const string STRING_L_TEMP_TALK = "L_TEMP_TALK";
	public const string STRING_L_TEMP_TREASURE = "L_TEMP_TREASURE";
	/// <summary>
	/// Same text as the row types L_USER_AVATAR, L_USER_AVATAR_ITEM and L_USER_AVATAR_MATERIAL that
	/// the avatar APIs save through GetRowsAPI.
	/// </summary>
	public const string STRING_L_USER_AVATAR = "L_USER_AVATAR";
	public const string STRING_L_USER_AVATAR_BOOK = "L_USER_AVATAR_BOOK";
	public const string STRING_L_USER_AVATAR_ITEM = "L_USER_AVATAR_ITEM";
	public const string STRING_L_USER_AVATAR_MATERIAL = "L_USER_AVATAR_MATERIAL";
	public const string STRING_MAP_FRIEND_ID = "MAP_FRIEND_ID";
	public const string STRING_NOTE_LV = "NOTE_LV";
	public const string STRING_QUEST_ID = "QUEST_ID";
	public const string STRING_QUEST_MAP_ID = "QUEST_MAP_ID";
	public const string STRING_QUEST_SUB_ID = "QUEST_SUB_ID";
	public const string STRING_STAGE_ID = "STAGE_ID";
	public const string STRING_TIMEZONE = "TIMEZONE";
	/// <summary>
	/// Being const, these values are built into every caller, so changing one means rebuilding the
	/// code that reads it.
	/// </summary>
	public const string STRING_TRANSACTIONID = "TRANSACTIONID";
	public const string STRING_USER_ID = "USER_ID";
	public const string STRING_UUID = "UUID";
	/// <summary>
	/// U_ keys sort after USER_ID and UUID because '_' comes after 'S' and 'U'.
	/// </summary>
	public const string STRING_U_QUEST = "U_QUEST";
	public const string STRING_U_QUEST_DETAIL = "U_QUEST_DETAIL";
	public const string STRING_U_STATUS = "U_STATUS";
	public const string STRING_U_TUTORIAL = "U_TUTORIAL";
	public const string STRING_YELL = "YELL";
	public const string STRING_YELL_POINT = "YELL_POINT";
}
