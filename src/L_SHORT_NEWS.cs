/// <summary>
/// Holds one short news entry: its text, a move type and a setting key. The constructor sets the
/// two strings to empty and the int to -1, and copy overwrites all three.
/// </summary>
public class L_SHORT_NEWS : DB_TableBase
{
	public L_SHORT_NEWS ()
	{
		DESCRIPTION = string.Empty;
		TRY_MOVE_TYPE = -1;
		SETTING_KEY = string.Empty;
	}

	///////////////////////////////////////////
	// DB本文
	///////////////////////////////////////////
	#region
	/// <summary>
	/// ニュース内容
	/// </summary>
	public string DESCRIPTION
	{
		get;
		set;
	}

	/// <summary>
	/// ニュース遷移タイプ
	/// </summary>
	public int TRY_MOVE_TYPE
	{
		get;
		set;
	}

	/// <summary>
	/// 設定時の引数キー
	/// ・ガシャの設定　"BANNER_GACHA_ID"
	/// </summary>
	public string SETTING_KEY
	{
		get;
		set;
	}
	#endregion
	///////////////////////////////////////////
	// クローン
	///////////////////////////////////////////
	public override void copy (object objParam){
		// Any other type in objParam makes this cast throw.
		L_SHORT_NEWS src = (L_SHORT_NEWS)objParam;
		this.DESCRIPTION = src.DESCRIPTION;
		this.TRY_MOVE_TYPE = src.TRY_MOVE_TYPE;
		this.SETTING_KEY = src.SETTING_KEY;
	}
}
