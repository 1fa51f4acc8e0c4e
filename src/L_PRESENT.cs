/// <summary>
/// Holds one present-box entry: its ID, owning user ID, item type, item ID and count, card
/// attribute, display name, image name and path, post date, message and an enable value. The
/// constructor gives every member a default, and copy overwrites all twelve members from another
/// L_PRESENT.
/// </summary>
public class L_PRESENT : DB_TableBase
{
	public L_PRESENT ()
	{
		ID = -1;
		USER_ID = -1;
		ITEM_TYPE_ID = -1;
		ITEM_ID = -1;
		ITEM_COUNT = -1;
		// Unlike the other ints in this class, CARD_ATTRIBUTE_TYPE starts at 0.
		CARD_ATTRIBUTE_TYPE = 0;
		ITEM_NAME = string.Empty;
		ASSET_NAME = string.Empty;
		ASSET_PATH = string.Empty;
		POST_DATE = string.Empty;
		PRESENT_MESSAGE = string.Empty;
		// ENABLE is an int defaulting to -1, so a fresh object reads neither 0 nor 1 here until a
		// value is copied or assigned in.
		ENABLE = -1;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// ID
	/// </summary>
	public int ID
	{
		get;
		set;
	}

	/// <summary>
	/// ユーザーID
	/// </summary>
	public int USER_ID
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
	/// カード属性ID
	/// </summary>
	public int CARD_ATTRIBUTE_TYPE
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
	/// 画像名称
	/// </summary>
	public string ASSET_NAME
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
	/// プレゼント作成日
	/// </summary>
	public string POST_DATE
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
	/// プレゼントボックスの使用
	/// </summary>
	public int ENABLE
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// A null objParam gets through the cast but throws NullReferenceException at the first
		// property read below.
		L_PRESENT src = (L_PRESENT)objParam;
		this.ID = src.ID;
		this.USER_ID = src.USER_ID;
		this.ITEM_TYPE_ID = src.ITEM_TYPE_ID;
		this.ITEM_ID = src.ITEM_ID;
		this.ITEM_COUNT = src.ITEM_COUNT;
		this.CARD_ATTRIBUTE_TYPE = src.CARD_ATTRIBUTE_TYPE;
		this.ITEM_NAME = src.ITEM_NAME;
		this.ASSET_NAME = src.ASSET_NAME;
		this.ASSET_PATH = src.ASSET_PATH;
		this.POST_DATE = src.POST_DATE;
		this.PRESENT_MESSAGE = src.PRESENT_MESSAGE;
		this.ENABLE = src.ENABLE;
	}
}
