/*
 * Holds one quest banner row: ID, an event flag, asset name and path, display order, seconds
 * shown, a move type with its string value, and start and end strings. It has M_HOME_BANNER's
 * columns with EVENT_FLAG in place of UPPER_DISPLAY_FLAG, and copy transfers all ten from another
 * M_QUEST_BANNER.
 */
using UnityEngine;

//=================================================
//@class     :M_QUEST_BANNER
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_QUEST_BANNER : DB_TableBase {

	public M_QUEST_BANNER(){
		this.BANNER_ID = -1;
		// EVENT_FLAG starts at -1, neither 0 nor 1, until a value is assigned.
		this.EVENT_FLAG = -1;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.ORDER_NUM = -1;
		this.DISPLAY_SECONDS = -1;
		this.MOVE_TYPE = -1;
		this.MOVE_VALUE = string.Empty;
		this.START_DATE = string.Empty;
		this.END_DATE = string.Empty;
	}

	//バナーID
	public int BANNER_ID { get; set; }
	//イベント開催フラグ
	public int EVENT_FLAG { get; set; }
	//アセット名
	public string ASSET_NAME { get; set; }
	//アセットパス
	public string ASSET_PATH { get; set; }
	//表示順
	public int ORDER_NUM { get; set; }
	//表示秒
	public int DISPLAY_SECONDS { get; set; }
	//移動先指定種別
	public int MOVE_TYPE { get; set; }
	//移動先指定値
	public string MOVE_VALUE { get; set; }
	//開始日時
	public string START_DATE { get; set; }
	//終了日時
	public string END_DATE { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// Throws InvalidCastException if objParam is another type, and NullReferenceException if
		// it is null.
		var _source = (M_QUEST_BANNER)objParam;
		this.BANNER_ID = _source.BANNER_ID;
		this.EVENT_FLAG = _source.EVENT_FLAG;
		this.ASSET_NAME = _source.ASSET_NAME;
		this.ASSET_PATH = _source.ASSET_PATH;
		this.ORDER_NUM = _source.ORDER_NUM;
		this.DISPLAY_SECONDS = _source.DISPLAY_SECONDS;
		this.MOVE_TYPE = _source.MOVE_TYPE;
		this.MOVE_VALUE = _source.MOVE_VALUE;
		this.START_DATE = _source.START_DATE;
		this.END_DATE = _source.END_DATE;
	}
}
