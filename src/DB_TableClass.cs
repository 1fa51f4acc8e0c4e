/// <summary>
/// User_STATUSテーブル
/// </summary>
public class U_STATUS : DB_TableBase
{
	/// <summary>
	/// Every value starts as a placeholder: ints at -1 and strings at string.Empty. USER_ID is the
	/// exception and starts at 0, so for this table an unset user id reads as 0 rather than -1.
	/// </summary>
	public U_STATUS()
	{
		this.USER_ID = 0;
		this.UUID = string.Empty;
		this.INVITE_CODE = string.Empty;
		this.IS_INVITED = -1;
		this.USER_TYPE = -1;
		this.IS_TUTORIAL_DONE = -1;
		this.IS_ROOKIE_BONUS_DONE = -1;
		this.USER_NAME = string.Empty;
		this.COMMENT = string.Empty;
		this.PLATFORM_TYPE = -1;
		this.APP_VERSION = string.Empty;
		this.LV = -1;
		this.AVATAR_IMG = string.Empty;
		this.CARD_MAX = -1;
		this.COSTUME_MAX = -1;
		this.EXP = -1;
		this.YELL_POINT = -1;
		this.GOLD = -1;
		this.PURCHASE_STONE = -1;
		this.FREE_STONE = -1;
		this.STM = -1;
		this.STM_HEAL_DATE = -1;
		this.MAIN_DECK_ID = -1;
		this.PAYMENT_LOGIN_BONUS_RESERVED_ID = -1;
		this.APPLIED_FRIEND_COUNT = -1;
		this.PRESENT_COUNT = -1;
		this.MISSION_REWARD_COUNT = -1;
		this.STM_MAX = -1;
		this.FRIEND_MAX = -1;
		this.CARD_COST_MAX = -1;
		this.AVATAR_COST_MAX = -1;
		this.BEGIN_EXP = -1;
		this.END_EXP = -1;
		this.YELL_POINT_CNT = -1;
		this.NEWS_DISPLAY_DATE = string.Empty;
		this.MY_ROOM_SHORT_NEWS = string.Empty;
	}

    public int USER_ID { get; set; }
    public string UUID { get; set; }
    public string INVITE_CODE { get; set; }
    /// <summary>
    /// The IS_ values are ints, so they can hold the constructor's -1 as well as whatever values
    /// callers assign, and -1 marks a value never filled in.
    /// </summary>
    public int IS_INVITED { get; set; }
    public int USER_TYPE { get; set; }
    public int IS_TUTORIAL_DONE { get; set; }
    public int IS_ROOKIE_BONUS_DONE { get; set; }
    public string USER_NAME { get; set; }
    public string COMMENT { get; set; }
    public int PLATFORM_TYPE { get; set; }
    public string APP_VERSION { get; set; }
    public int LV { get; set; }
    public string AVATAR_IMG { get; set; }
    public int CARD_MAX { get; set; }
    public int COSTUME_MAX { get; set; }
    public int EXP { get; set; }
    public int YELL_POINT { get; set; }
    public int GOLD { get; set; }
    public int PURCHASE_STONE { get; set; }
    public int FREE_STONE { get; set; }
    public int STM { get; set; }
    /// <summary>
    /// STM_HEAL_DATE is an int while NEWS_DISPLAY_DATE is a string, so these two date-named values
    /// are stored and compared in different forms.
    /// </summary>
    public int STM_HEAL_DATE { get; set; }
    public int MAIN_DECK_ID { get; set; }
    public int PAYMENT_LOGIN_BONUS_RESERVED_ID { get; set; }
    public int APPLIED_FRIEND_COUNT { get; set; }
    public int PRESENT_COUNT { get; set; }
    public int MISSION_REWARD_COUNT { get; set; }
    public int STM_MAX { get; set; }
    public int FRIEND_MAX { get; set; }
    public int CARD_COST_MAX { get; set; }
    public int AVATAR_COST_MAX { get; set; }
    public int BEGIN_EXP { get; set; }
    public int END_EXP { get; set; }
    public int YELL_POINT_CNT { get; set; }
    public string NEWS_DISPLAY_DATE { get; set; }
    public string MY_ROOM_SHORT_NEWS { get; set; }

	/// <summary>
	/// Overwrites every property of this instance with the values from objParam, one assignment per
	/// property. The cast throws InvalidCastException when objParam is another table type. A null
	/// objParam passes the cast and then fails with NullReferenceException on the first read.
	/// Strings end up shared by reference, which is harmless because strings are immutable.
	/// </summary>
	public override void copy(object objParam)
	{
		U_STATUS obj = (U_STATUS)objParam;

		// A property is copied only if it has a line in this list. Any property added to the class
		// needs both a default in the constructor and an assignment here.
		this.USER_ID = obj.USER_ID;
		this.UUID = obj.UUID;
		this.INVITE_CODE = obj.INVITE_CODE;
		this.IS_INVITED = obj.IS_INVITED;
		this.USER_TYPE = obj.USER_TYPE;
		this.IS_TUTORIAL_DONE = obj.IS_TUTORIAL_DONE;
		this.IS_ROOKIE_BONUS_DONE = obj.IS_ROOKIE_BONUS_DONE;
		this.USER_NAME = obj.USER_NAME;
		this.COMMENT = obj.COMMENT;
		this.PLATFORM_TYPE = obj.PLATFORM_TYPE;
		this.APP_VERSION = obj.APP_VERSION;
		this.LV = obj.LV;
		this.AVATAR_IMG = obj.AVATAR_IMG;
		this.CARD_MAX = obj.CARD_MAX;
		this.COSTUME_MAX = obj.COSTUME_MAX;
		this.EXP = obj.EXP;
		this.YELL_POINT = obj.YELL_POINT;
		this.GOLD = obj.GOLD;
		this.PURCHASE_STONE = obj.PURCHASE_STONE;
		this.FREE_STONE = obj.FREE_STONE;
		this.STM = obj.STM;
		this.STM_HEAL_DATE = obj.STM_HEAL_DATE;
		this.MAIN_DECK_ID = obj.MAIN_DECK_ID;
		this.PAYMENT_LOGIN_BONUS_RESERVED_ID = obj.PAYMENT_LOGIN_BONUS_RESERVED_ID;
		this.APPLIED_FRIEND_COUNT = obj.APPLIED_FRIEND_COUNT;
		this.PRESENT_COUNT = obj.PRESENT_COUNT;
		this.MISSION_REWARD_COUNT = obj.MISSION_REWARD_COUNT;
		this.STM_MAX = obj.STM_MAX;
		this.FRIEND_MAX = obj.FRIEND_MAX;
		this.CARD_COST_MAX = obj.CARD_COST_MAX;
		this.AVATAR_COST_MAX = obj.AVATAR_COST_MAX;
		this.BEGIN_EXP = obj.BEGIN_EXP;
		this.END_EXP = obj.END_EXP;
		this.YELL_POINT_CNT = obj.YELL_POINT_CNT;
		this.NEWS_DISPLAY_DATE = obj.NEWS_DISPLAY_DATE;
		this.MY_ROOM_SHORT_NEWS = obj.MY_ROOM_SHORT_NEWS;
	}
}

/// <summary>
/// User_TALKテーブル
/// </summary>
public class U_TALK : DB_TableBase
{
	/// <summary>
	/// All six ids start at -1, unlike U_STATUS where USER_ID starts at 0, so here a USER_ID of -1
	/// marks a row never filled in.
	/// </summary>
	public U_TALK()
	{
		this.ID = -1;
		this.USER_ID = -1;
		this.TALK_ID = -1;
		this.SCENE_TYPE = -1;
		this.AREA_ID = -1;
		this.EVENT_ID = -1;
	}
    public int ID { get; set; }
    public int USER_ID { get; set; }
    public int TALK_ID { get; set; }
    public int SCENE_TYPE { get; set; }
    public int AREA_ID { get; set; }
    public int EVENT_ID { get; set; }

	/// <summary>
	/// Uses the same field-by-field overwrite as U_STATUS.copy. A wrong type throws
	/// InvalidCastException and null fails at the first read.
	/// </summary>
	public override void copy(object objParam)
	{
		U_TALK obj = (U_TALK)objParam;

		this.ID = obj.ID;
		this.USER_ID = obj.USER_ID;
		this.TALK_ID = obj.TALK_ID;
		this.SCENE_TYPE = obj.SCENE_TYPE;
		this.AREA_ID = obj.AREA_ID;
		this.EVENT_ID = obj.EVENT_ID;
	}
}

/// <summary>
/// User_TRANSFERテーブル
/// </summary>
public class U_TRANSFER : DB_TableBase
{
	/// <summary>
	/// The ids start at -1, and the UUID, PASSWORD and AVAILABLE_DATE strings start empty.
	/// AVAILABLE_DATE stays a plain string, so this class does no date parsing.
	/// </summary>
	public U_TRANSFER()
	{
		this.USER_ID = -1;
		this.OLD_UUID = string.Empty;
		this.NEW_UUID = string.Empty;
		this.CUSTOMER_ID = -1;
		this.PASSWORD = string.Empty;
		this.AVAILABLE_DATE = string.Empty;
	}
    public int USER_ID { get; set; }
    public string OLD_UUID { get; set; }
    public string NEW_UUID { get; set; }
    public int CUSTOMER_ID { get; set; }
    public string PASSWORD { get; set; }
    public string AVAILABLE_DATE { get; set; }

	/// <summary>
	/// Copies all six values from objParam. The argument must be a U_TRANSFER or the cast throws,
	/// and a null argument fails at the first property read.
	/// </summary>
	public override void copy(object objParam)
	{
		U_TRANSFER obj = (U_TRANSFER)objParam;

		this.USER_ID = obj.USER_ID;
		this.OLD_UUID = obj.OLD_UUID;
		this.NEW_UUID = obj.NEW_UUID;
		this.CUSTOMER_ID = obj.CUSTOMER_ID;
		this.PASSWORD = obj.PASSWORD;
		this.AVAILABLE_DATE = obj.AVAILABLE_DATE;
	}
}

/// <summary>
/// User_TUTORIALテーブル
/// </summary>
public class U_TUTORIAL : DB_TableBase
{
	/// <summary>
	/// NAVI_ID is the one value here defaulting to 0 instead of -1, so a fresh U_TUTORIAL can't be
	/// told apart from one whose NAVI_ID was set to 0.
	/// </summary>
	public U_TUTORIAL()
	{
		this.USER_ID = -1;
		this.TUTORIAL_ID = -1;
		this.NAVI_ID = 0;
		this.ENABLE = -1;
		this.INS_DATE = string.Empty;
		this.UPD_DATE = string.Empty;
	}
    public int USER_ID { get; set; }
    public int TUTORIAL_ID { get; set; }
    public int NAVI_ID { get; set; }
    public int ENABLE { get; set; }
    public string INS_DATE { get; set; }
    public string UPD_DATE { get; set; }

	/// <summary>
	/// Overwrites all six values including INS_DATE and UPD_DATE, so the timestamps come from
	/// objParam. The cast and null behaviour match the other copy methods.
	/// </summary>
	public override void copy(object objParam)
	{
		U_TUTORIAL obj = (U_TUTORIAL)objParam;

		this.USER_ID = obj.USER_ID;
		this.TUTORIAL_ID = obj.TUTORIAL_ID;
		this.NAVI_ID = obj.NAVI_ID;
		this.ENABLE = obj.ENABLE;
		this.INS_DATE = obj.INS_DATE;
		this.UPD_DATE = obj.UPD_DATE;
	}
}
