/// <summary>
/// Holds one reserved present: its reservation ID, item type, ID, count, name and image, a
/// once-only flag, a login-date basis, a message, a popup flag with title and text, and a start and
/// end window. The constructor fills all fifteen members with -1 or empty, and copy overwrites
/// every one of them from another L_PRESENT_RESERVED.
/// </summary>
public class L_PRESENT_RESERVED : DB_TableBase
{
	public L_PRESENT_RESERVED ()
	{
		PRESENT_RESERVED_ID = -1;
		ITEM_TYPE_ID = -1;
		ITEM_ID = -1;
		ITEM_COUNT = -1;
		ITEM_NAME = string.Empty;
		ASSET_PATH = string.Empty;
		ASSET_NAME = string.Empty;
		// A fresh object's -1 does not equal the value 1 that the member's summary names for a
		// one-time present, so an unfilled object does not count as one.
		IS_ONCE = -1;
		// USER_LOGIN_DATE, like START_DATE and END_DATE, stays a string; no conversion to a date
		// type happens in this class.
		USER_LOGIN_DATE = string.Empty;
		PRESENT_MESSAGE = string.Empty;
		IS_DIALOG = -1;
		DIALOG_TITLE = string.Empty;
		DIALOG_TEXT = string.Empty;
		START_DATE = string.Empty;
		END_DATE = string.Empty;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// 受取プレゼント予約ID
	/// </summary>
	public int PRESENT_RESERVED_ID
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬タイプID
	/// </summary>
	public int ITEM_TYPE_ID
	{
		get;
		set;
	}

	/// <summary>
	/// 識別ID
	/// </summary>
	public int ITEM_ID
	{
		get;
		set;
	}

	/// <summary>
	/// 個数
	/// </summary>
	public int ITEM_COUNT
	{
		get;
		set;
	}

	/// <summary>
	/// 報酬名称
	/// </summary>
	public string ITEM_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// 画像パス
	/// </summary>
	public string ASSET_PATH
	{
		get;
		set;
	}

	/// <summary>
	/// 画像名称
	/// </summary>
	public string ASSET_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// 1回だけならば1
	/// </summary>
	public int IS_ONCE
	{
		get;
		set;
	}

	/// <summary>
	/// 対象ユーザーのログイン日時基準
	/// </summary>
	public string USER_LOGIN_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// プレゼント内容のメッセージ
	/// </summary>
	public string PRESENT_MESSAGE
	{
		get;
		set;
	}

	/// <summary>
	/// ポップアップ表示フラグ
	/// </summary>
	public int IS_DIALOG
	{
		get;
		set;
	}

	/// <summary>
	/// ポップアップのタイトル
	/// </summary>
	public string DIALOG_TITLE
	{
		get;
		set;
	}

	/// <summary>
	/// ポップアップのダイアログ
	/// </summary>
	public string DIALOG_TEXT
	{
		get;
		set;
	}

	/// <summary>
	/// プレゼント署名可能日時(開始)
	/// </summary>
	public string START_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// プレゼント署名可能日時(終了)
	/// </summary>
	public string END_DATE
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// Each assignment below replaces this object's value outright; since strings are
		// immutable, the two objects share no state that could change later.
		L_PRESENT_RESERVED src = (L_PRESENT_RESERVED)objParam;
		this.PRESENT_RESERVED_ID = src.PRESENT_RESERVED_ID;
		this.ITEM_TYPE_ID = src.ITEM_TYPE_ID;
		this.ITEM_ID = src.ITEM_ID;
		this.ITEM_COUNT = src.ITEM_COUNT;
		this.ITEM_NAME = src.ITEM_NAME;
		this.ASSET_PATH = src.ASSET_PATH;
		this.ASSET_NAME = src.ASSET_NAME;
		this.IS_ONCE = src.IS_ONCE;
		this.USER_LOGIN_DATE = src.USER_LOGIN_DATE;
		this.PRESENT_MESSAGE = src.PRESENT_MESSAGE;
		this.IS_DIALOG = src.IS_DIALOG;
		this.DIALOG_TITLE = src.DIALOG_TITLE;
		this.DIALOG_TEXT = src.DIALOG_TEXT;
		this.START_DATE = src.START_DATE;
		this.END_DATE = src.END_DATE;
	}
}
