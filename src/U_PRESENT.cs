using System.Data.SqlClient;

/// <summary>
/// user_present (take from excel)
/// </summary>
public class U_PRESENT : DB_TableBase
{
	/// <summary>
	/// constructor
	/// </summary>
	public U_PRESENT()
	{
		// Ids and ENABLE start at -1, while CARD_ATTRIBUTE_TYPE starts at 0.
		this.ID = -1;
		this.USER_ID = -1;
		this.ITEM_TYPE_ID = -1;
		this.ITEM_ID = -1;
		// The attribute starts at 0, not -1, so an unfilled gift reads the same as one whose
		// attribute is 0.
		this.CARD_ATTRIBUTE_TYPE = 0;
		this.ITEM_NAME = string.Empty;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		// POST_DATE stays a raw string with an empty default.
		this.POST_DATE = string.Empty;
		this.PRESENT_MESSAGE = string.Empty;
		this.ENABLE = -1;
	}
	/// <summary>
	/// ID
	/// </summary>
	public int ID  { get; set; }

	/// <summary>
	/// ユーザID
	/// </summary>
	public int USER_ID  { get; set; }

	/// <summary>
	/// アイテム種別
	/// </summary>
	public int ITEM_TYPE_ID  { get; set; }

	/// <summary>
	/// アイテムID
	/// </summary>
	public int ITEM_ID  { get; set; }

    /// <summary>
    /// カード属性
    /// </summary>
    public int CARD_ATTRIBUTE_TYPE { get; set; }

    /// <summary>
    /// アイテム名
    /// </summary>
    public string ITEM_NAME  { get; set; }

	/// <summary>
	/// アセット名
	/// </summary>
	public string ASSET_NAME  { get; set; }

	/// <summary>
	/// アセットパス
	/// </summary>
	public string ASSET_PATH  { get; set; }

	/// <summary>
	/// 支給日時
	/// </summary>
	public string POST_DATE  { get; set; }

	/// <summary>
	/// プレゼントメッセージ
	/// </summary>
	public string PRESENT_MESSAGE  { get; set; }

	/// <summary>
	/// 有効フラグ
	/// </summary>
	public int ENABLE  { get; set; }

	/// <summary>
	/// コピー
	/// </summary>
	/// <param name="obj"></param>
	public override void copy(object objParam)
	{
		// The cast throws for another type; a null argument throws NullReferenceException.
		U_PRESENT bean = (U_PRESENT)objParam;

		// ID and USER_ID are copied together, so the copy keeps the same row key.
		this.ID = bean.ID;
		this.USER_ID = bean.USER_ID;
		this.ITEM_TYPE_ID = bean.ITEM_TYPE_ID;
		this.ITEM_ID = bean.ITEM_ID;
        this.CARD_ATTRIBUTE_TYPE = bean.CARD_ATTRIBUTE_TYPE;
		this.ITEM_NAME = bean.ITEM_NAME;
		this.ASSET_NAME = bean.ASSET_NAME;
		this.ASSET_PATH = bean.ASSET_PATH;
		this.POST_DATE = bean.POST_DATE;
		this.PRESENT_MESSAGE = bean.PRESENT_MESSAGE;
		this.ENABLE = bean.ENABLE;
		
	} // copy
} // class U_PRESENT
