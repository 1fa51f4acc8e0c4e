/// <summary>
/// Holds one mission record: identity, event grouping, title and text, reward link, progress
/// counts, challenge navigation, five date strings and a display order, all as plain
/// auto-properties. The constructor puts every int member at -1 and every string at string.Empty,
/// so a fresh instance carries no null strings. copy overwrites all twenty-one members of this
/// instance from another L_MISSION, one assignment each, leaving the two holding equal values.
/// Dates stay strings throughout; nothing here parses, compares or checks them.
/// </summary>
public class L_MISSION : DB_TableBase
{
	/// <summary>
	/// Gives each of the twenty-one members a starting value; a member added later needs a line
	/// here and a line in copy, or it starts at the C# default of 0 or null and is never carried
	/// across.
	/// </summary>
	public L_MISSION ()
	{
		MISSION_ID = -1;
		LIST_STATUS = -1;
		MISSION_EVENT_GROUP_ID = -1;
		IS_EVENT = -1;
		MISSION_TYPE_ID = -1;
		// Strings start empty rather than null, so a caller can read Length or compare a fresh
		// object's text without a null check.
		MISSION_TITLE = string.Empty;
		MISSION_DESCRIPTION = string.Empty;
		REWARD_ID = -1;
		IS_RECEIVED = -1;
		IS_NEW = -1;
		CONDITION_CLEAR_COUNT = -1;
		CHALLENGE_COUNT = -1;
		TRY_MOVE_TYPE = -1;
		TRY_LABEL = string.Empty;
		TRY_MOVE_VALUE = string.Empty;
		// All five date members start as empty strings, which is what a date reads as until a
		// value is copied or assigned in.
		CLEARED_DATE = string.Empty;
		UPD_DATE = string.Empty;
		TRY_START_DATE = string.Empty;
		TRY_END_DATE = string.Empty;
		RECEIVE_END_DATE = string.Empty;
		VIEW_ORDER = -1;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// ミッションID
	/// </summary>
	public int MISSION_ID
	{
		get;
		set;
	}

	/// <summary>
	/// リスト状態
	/// </summary>
	public int LIST_STATUS
	{
		get;
		set;
	}

	/// <summary>
	/// ミッションイベントグループID
	/// </summary>
	public int MISSION_EVENT_GROUP_ID
	{
		get;
		set;
	}

	/// <summary>
	/// イベントフラグ
	/// </summary>
	public int IS_EVENT
	{
		get;
		set;
	}

	/// <summary>
	/// ミッションタイプID
	/// </summary>
	public int MISSION_TYPE_ID
	{
		get;
		set;
	}

	/// <summary>
	/// ミッションタイトル
	/// </summary>
	public string MISSION_TITLE
	{
		get;
		set;
	}

	/// <summary>
	/// ミッション詳細
	/// </summary>
	public string MISSION_DESCRIPTION
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬ID
	/// </summary>
	public int REWARD_ID
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬受領済みフラグ
	/// </summary>
	public int IS_RECEIVED
	{
		get;
		set;
	}

	/// <summary>
	/// 新規フラグ
	/// </summary>
	public int IS_NEW
	{
		get;
		set;
	}

	/// <summary>
	/// 指定クリア回数
	/// </summary>
	public int CONDITION_CLEAR_COUNT
	{
		get;
		set;
	}

	/// <summary>
	/// チャレンジ回数
	/// </summary>
	public int CHALLENGE_COUNT
	{
		get;
		set;
	}

	/// <summary>
	/// チャレンジ先遷移種別
	/// </summary>
	public int TRY_MOVE_TYPE
	{
		get;
		set;
	}

	/// <summary>
	/// チャレンジ遷移ラベル
	/// </summary>
	public string TRY_LABEL
	{
		get;
		set;
	}

	/// <summary>
	/// チャレンジ先遷移パラメータ
	/// </summary>
	public string TRY_MOVE_VALUE
	{
		get;
		set;
	}

	/// <summary>
	/// クリア日時
	/// </summary>
	public string CLEARED_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// 更新日時
	/// </summary>
	public string UPD_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// ミッション開始日
	/// </summary>
	public string TRY_START_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// ミッション終了日
	/// </summary>
	public string TRY_END_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬受限日
	/// </summary>
	public string RECEIVE_END_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// 表示順
	/// </summary>
	public int VIEW_ORDER
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// The cast throws InvalidCastException if objParam is another type, while a null objParam
		// passes the cast and then fails with NullReferenceException on the next line.
		L_MISSION src = (L_MISSION)objParam;
		// Ints copy by value and strings are immutable, so a later change to either object's
		// properties never shows up in the other.
		this.MISSION_ID = src.MISSION_ID;
		this.LIST_STATUS = src.LIST_STATUS;
		this.MISSION_EVENT_GROUP_ID = src.MISSION_EVENT_GROUP_ID;
		this.IS_EVENT = src.IS_EVENT;
		this.MISSION_TYPE_ID = src.MISSION_TYPE_ID;
		this.MISSION_TITLE = src.MISSION_TITLE;
		this.MISSION_DESCRIPTION = src.MISSION_DESCRIPTION;
		this.REWARD_ID = src.REWARD_ID;
		this.IS_RECEIVED = src.IS_RECEIVED;
		this.IS_NEW = src.IS_NEW;
		this.CONDITION_CLEAR_COUNT = src.CONDITION_CLEAR_COUNT;
		this.CHALLENGE_COUNT = src.CHALLENGE_COUNT;
		this.TRY_MOVE_TYPE = src.TRY_MOVE_TYPE;
		this.TRY_LABEL = src.TRY_LABEL;
		this.TRY_MOVE_VALUE = src.TRY_MOVE_VALUE;
		this.CLEARED_DATE = src.CLEARED_DATE;
		this.UPD_DATE = src.UPD_DATE;
		this.TRY_START_DATE = src.TRY_START_DATE;
		this.TRY_END_DATE = src.TRY_END_DATE;
		this.RECEIVE_END_DATE = src.RECEIVE_END_DATE;
		this.VIEW_ORDER = src.VIEW_ORDER;
	}
}
