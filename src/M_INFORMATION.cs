/*
 * Holds one information row: ID and type, asset name and path, display order, a move type with its
 * string value, and start and end strings. The constructor gives integers -1 and strings empty,
 * and copy replaces all nine columns from another M_INFORMATION.
 */
using UnityEngine;

//=================================================
//@class     :M_INFORMATION
//@function  :CSかExcelのMacroで自動生成される
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_INFORMATION : DB_TableBase {

	public M_INFORMATION(){
		this.INFORMATION_ID = -1;
		this.INFORMATION_TYPE = -1;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.ORDER_NUM = -1;
		this.MOVE_TYPE = -1;
		this.MOVE_VALUE = string.Empty;
		this.START_DATE = string.Empty;
		this.END_DATE = string.Empty;
	}

	//お知らせID
	public int INFORMATION_ID { get; set; }
	//お知らせタイプ
	public int INFORMATION_TYPE { get; set; }
	//アセット名
	public string ASSET_NAME { get; set; }
	//アセットパス
	public string ASSET_PATH { get; set; }
	//表示順
	public int ORDER_NUM { get; set; }
	//移動先指定種別
	public int MOVE_TYPE { get; set; }
	//移動先指定値
	public string MOVE_VALUE { get; set; }
	//公開開始日時
	public string START_DATE { get; set; }
	//公開終了日時
	public string END_DATE { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// Another type throws InvalidCastException, and null throws NullReferenceException at the
		// first property read. Strings are shared by reference, so no string copy is made; C#
		// strings cannot be changed in place.
		var _source = (M_INFORMATION)objParam;
		this.INFORMATION_ID = _source.INFORMATION_ID;
		this.INFORMATION_TYPE = _source.INFORMATION_TYPE;
		this.ASSET_NAME = _source.ASSET_NAME;
		this.ASSET_PATH = _source.ASSET_PATH;
		this.ORDER_NUM = _source.ORDER_NUM;
		this.MOVE_TYPE = _source.MOVE_TYPE;
		this.MOVE_VALUE = _source.MOVE_VALUE;
		this.START_DATE = _source.START_DATE;
		this.END_DATE = _source.END_DATE;
	}
}
