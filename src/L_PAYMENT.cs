public class L_PAYMENT : DB_TableBase
{
	public L_PAYMENT ()
	{
		// IOS_RECEIPT, ANDROID_SIGNED_DATA and ANDROID_SIGNATURE are not set here and start as
		// null, unlike the four ids.
		PAYMENT_ID = string.Empty;
		PRODUCT_ID = string.Empty;
		PAY = string.Empty;
		RECEIPT_ID = string.Empty;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// 課金ID
	/// </summary>
	public string PAYMENT_ID
	{
		get;
		set;
	}

	/// <summary>
	/// プロダクトID
	/// </summary>
	public string PRODUCT_ID
	{
		get;
		set;
	}

	/// <summary>
	/// プロダクト番号
	/// </summary>
	public string PAY
	{
		get;
		set;
	}

	/// <summary>
	/// レシートID
	/// </summary>
	public string RECEIPT_ID
	{
		get;
		set;
	}

	/// <summary>
	/// iOSレシート情報
	/// </summary>
	public string IOS_RECEIPT
	{
		get;
		set;
	}

	/// <summary>
	/// Android Signed Data
	/// </summary>
	public string ANDROID_SIGNED_DATA
	{
		get;
		set;
	}

	/// <summary>
	/// Android Signature
	/// </summary>
	public string ANDROID_SIGNATURE
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// Copies only PAYMENT_ID, PRODUCT_ID, PAY and RECEIPT_ID; the receipt and signature fields
		// keep this record's values.
		L_PAYMENT src = (L_PAYMENT)objParam;
		this.PAYMENT_ID = src.PAYMENT_ID;
		this.PRODUCT_ID = src.PRODUCT_ID;
		this.PAY = src.PAY;
		this.RECEIPT_ID = src.RECEIPT_ID;
	}
}
