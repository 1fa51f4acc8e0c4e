/*
 * Holds one gacha list row as plain settable properties. The constructor fills every column with a
 * placeholder: -1 for most integers, 0 for the event point ID, and empty for strings. copy
 * overwrites every column from another M_GACHA_LIST. No property is checked or converted, so
 * dates, asset names and move targets stay exactly as the strings that were assigned.
 */
using UnityEngine;

//=================================================
//@class     :M_GACHA_LIST
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_GACHA_LIST : DB_TableBase {

	/// <summary>
	/// Apart from USE_EVENT_POINT_ID, which starts at 0, each integer starts at -1, and no string
	/// starts null.
	/// </summary>
	public M_GACHA_LIST(){
		this.GACHA_ID = -1;
		this.GACHA_TYPE = -1;
		this.LIMIT_TYPE = -1;
		this.LIMIT_CNT = -1;
		this.USE_EVENT_POINT_ID = 0;
		this.GACHA_NAME = string.Empty;
		this.VIEW_ORDER = -1;
		this.START_DATE = string.Empty;
		this.END_DATE = string.Empty;
		this.TITLE = string.Empty;
		this.SINGLE_PAY_VALUE = -1;
		this.N_TIMES_PAY_VALUE = -1;
		this.SINGLE_DESCRIPTION = string.Empty;
		this.N_TIMES_DESCRIPTION = string.Empty;
		this.BANNER_CNT = -1;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.MOVE_TYPE = -1;
		this.MOVE_VALUE = string.Empty;
	}

	//ガチャID
	public int GACHA_ID { get; set; }
	//ガチャ種別
	public int GACHA_TYPE { get; set; }
	//利用制限種別
	public int LIMIT_TYPE { get; set; }
	//利用制限回数
	public int LIMIT_CNT { get; set; }
	//消費イベントポイントID
	public int USE_EVENT_POINT_ID { get; set; }
	//ガチャ名
	public string GACHA_NAME { get; set; }
	//表示順
	public int VIEW_ORDER { get; set; }
	//公開開始日時
	public string START_DATE { get; set; }
	//公開終了日時
	public string END_DATE { get; set; }
	//タイトル
	public string TITLE { get; set; }
	//単発課金額
	public int SINGLE_PAY_VALUE { get; set; }
	//複数回数（フリー石）
	public int N_TIMES_PAY_VALUE { get; set; }
	//単発説明文
	public string SINGLE_DESCRIPTION { get; set; }
	//複数回数説明文
	public string N_TIMES_DESCRIPTION { get; set; }
	//バナー枚数
	public int BANNER_CNT { get; set; }
	//画像名
	public string ASSET_NAME { get; set; }
	//画像パス
	public string ASSET_PATH { get; set; }
	//移動先指定種別
	public int MOVE_TYPE { get; set; }
	//移動先指定値
	public string MOVE_VALUE { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// The cast throws InvalidCastException if objParam is another type; a null objParam passes
		// the cast and then throws NullReferenceException on the first read below. Each of the
		// nineteen properties is then assigned in declaration order, so adding a column means
		// adding a line here as well as in the constructor.
		var _source = (M_GACHA_LIST)objParam;
		this.GACHA_ID = _source.GACHA_ID;
		this.GACHA_TYPE = _source.GACHA_TYPE;
		this.LIMIT_TYPE = _source.LIMIT_TYPE;
		this.LIMIT_CNT = _source.LIMIT_CNT;
		this.USE_EVENT_POINT_ID = _source.USE_EVENT_POINT_ID;
		this.GACHA_NAME = _source.GACHA_NAME;
		this.VIEW_ORDER = _source.VIEW_ORDER;
		this.START_DATE = _source.START_DATE;
		this.END_DATE = _source.END_DATE;
		this.TITLE = _source.TITLE;
		this.SINGLE_PAY_VALUE = _source.SINGLE_PAY_VALUE;
		this.N_TIMES_PAY_VALUE = _source.N_TIMES_PAY_VALUE;
		this.SINGLE_DESCRIPTION = _source.SINGLE_DESCRIPTION;
		this.N_TIMES_DESCRIPTION = _source.N_TIMES_DESCRIPTION;
		this.BANNER_CNT = _source.BANNER_CNT;
		this.ASSET_NAME = _source.ASSET_NAME;
		this.ASSET_PATH = _source.ASSET_PATH;
		this.MOVE_TYPE = _source.MOVE_TYPE;
		this.MOVE_VALUE = _source.MOVE_VALUE;
	}
}
