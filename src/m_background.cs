/*
 * Holds one row of a background table and provides two static comparers that order rows by BG_ID.
 * Both comparers match the Comparison<M_BACKGROUND> shape, so they can be passed to
 * List<M_BACKGROUND>.Sort.
 */
using UnityEngine;

public class M_BACKGROUND : DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//*************************************************

	public M_BACKGROUND()
	{
		// Every column gets a value here, 0 for integers and empty for strings, so a fresh object
		// has no null properties.
		BG_ID = 0;
		BG_NAME = string.Empty;
		ICON_ASSET_PATH = string.Empty;
		ASSET_PATH = string.Empty;
		START_DATE = string.Empty;
		END_DATE = string.Empty;
		TIME_ZONE = string.Empty;
		TIME_ZONE_TYPE = string.Empty;
		SORT_NO = 0;
	}

	///////////////
	//テーブルデータの定義
	//DB定義と一致させて下さい
	///////////////

	public int BG_ID { get; set; }
	public string BG_NAME { get; set; }
	public string ASSET_PATH { get; set; }
	public string ICON_ASSET_PATH { get; set; }
	public string START_DATE { get; set; }
	public string END_DATE { get; set; }
	public string TIME_ZONE { get; set; }
	public string TIME_ZONE_TYPE { get; set; }
	public int SORT_NO { get; set; }

	///////////////
	//コピー処理
	///////////////
	public override void copy(object objParam)
	{
		M_BACKGROUND data = (M_BACKGROUND)objParam;
		this.BG_ID = data.BG_ID;
		this.BG_NAME = data.BG_NAME;
		this.ICON_ASSET_PATH = data.ICON_ASSET_PATH;
		this.ASSET_PATH = data.ASSET_PATH;
		this.START_DATE = data.START_DATE;
		this.END_DATE = data.END_DATE;
		this.TIME_ZONE = data.TIME_ZONE;
		this.TIME_ZONE_TYPE = data.TIME_ZONE_TYPE;
		this.SORT_NO = data.SORT_NO;
	}

	///////////////
	//ソート用比較関数
	///////////////

	/// <summary>
	/// ソート用関数(ID 昇順)
	/// </summary>
	public static int compareID_asc(M_BACKGROUND a, M_BACKGROUND b)
	{

		// どっちかがnull
		if (a == null) {
			// A null row compares less than any non-null row, so nulls sort to the front; two
			// nulls compare equal.
			if (b == null) {
				return 0;
			} else
				return -1;
		} else if (b == null) {
			return 1;
		} else

		return a.BG_ID.CompareTo(b.BG_ID);
	}

	/// <summary>
	/// ソート用関数(ID 降順)
	/// </summary>
	public static int compareID_desc(M_BACKGROUND a, M_BACKGROUND b)
	{

		// どっちかがnull
		if (a == null) {
			// Nulls still sort to the front here, because only the non-null comparison is
			// reversed; for BG_ID 1, BG_ID 3 and a null, the result is null, 3, 1.
			if (b == null) {
				return 0;
			} else
				return -1;
		} else if (b == null) {
			return 1;
		} else

		return b.BG_ID.CompareTo(a.BG_ID);
	}
}
