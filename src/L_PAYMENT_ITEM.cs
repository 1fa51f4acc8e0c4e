/// <summary>
/// Holds one purchasable product record: product ID, price, purchase type, name, description,
/// quantity, image name, sale window, sale text, purchase count and limit, and a linked bonus ID.
/// The constructor sets every int to -1 and every string to empty, and copy overwrites all thirteen
/// members from another instance of the same class.
/// </summary>
public class L_PAYMENT_ITEM : DB_TableBase
{
	public L_PAYMENT_ITEM ()
	{
		PRODUCT_ID = string.Empty;
		PRICE = -1;
		PURCHACE_TYPE = -1;
		PRODUCT_NAME = string.Empty;
		DESCRIPTION = string.Empty;
		NUM = -1;
		ASSET_NAME = string.Empty;
		// START_DATE and END_DATE are plain strings; this class never parses them or checks one
		// against the other.
		START_DATE = string.Empty;
		END_DATE = string.Empty;
		PURCHASE_TEXT = string.Empty;
		// BUY_CNT and LIMIT_CNT are stored independently; nothing here compares the count with the
		// limit.
		BUY_CNT = -1;
		LIMIT_CNT = -1;
		LOGIN_BONUS_ID = -1;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// プロダクトID
	/// </summary>
	public string PRODUCT_ID
	{
		get;
		set;
	}

	/// <summary>
	/// 価格
	/// </summary>
	public int PRICE
	{
		get;
		set;
	}

	/// <summary>
	/// 購入タイプ
	/// </summary>
	public int PURCHACE_TYPE
	{
		get;
		set;
	}

	/// <summary>
	/// プロダクト商品名
	/// </summary>
	public string PRODUCT_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// プロダクト商品説明
	/// </summary>
	public string DESCRIPTION
	{
		get;
		set;
	}

	/// <summary>
	/// 個数
	/// </summary>
	public int NUM
	{
		get;
		set;
	}

	/// <summary>
	/// imagename
	/// </summary>
	public string ASSET_NAME
	{
		get;
		set;
	}

	/// <summary>
	/// 販売開始期間
	/// </summary>
	public string START_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// 販売終了期間
	/// </summary>
	public string END_DATE
	{
		get;
		set;
	}

	/// <summary>
	/// 販売文言
	/// </summary>
	public string PURCHASE_TEXT
	{
		get;
		set;
	}

	/// <summary>
	/// 購入回数
	/// </summary>
	public int BUY_CNT
	{
		get;
		set;
	}

	/// <summary>
	/// 購入制限回数
	/// </summary>
	public int LIMIT_CNT
	{
		get;
		set;
	}

	/// <summary>
	/// ボーナスID
	/// </summary>
	public int LOGIN_BONUS_ID
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// The cast fails with InvalidCastException for any other type; after it, each assignment
		// replaces this object's value, so none of its earlier state survives the call.
		L_PAYMENT_ITEM src = (L_PAYMENT_ITEM)objParam;
		this.PRODUCT_ID = src.PRODUCT_ID;
		this.PRICE = src.PRICE;
		this.PURCHACE_TYPE = src.PURCHACE_TYPE;
		this.PRODUCT_NAME = src.PRODUCT_NAME;
		this.DESCRIPTION = src.DESCRIPTION;
		this.NUM = src.NUM;
		this.ASSET_NAME = src.ASSET_NAME;
		this.START_DATE = src.START_DATE;
		this.END_DATE = src.END_DATE;
		this.PURCHASE_TEXT = src.PURCHASE_TEXT;
		this.BUY_CNT = src.BUY_CNT;
		this.LIMIT_CNT = src.LIMIT_CNT;
		this.LOGIN_BONUS_ID = src.LOGIN_BONUS_ID;
	}
}
