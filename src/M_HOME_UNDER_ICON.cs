/*
 * Holds one home under-icon row: a position ID, an asset name and path, and two time strings. It
 * has the same columns as M_GACHA_TOP_ICON except the ENABLE flag, and copy overwrites all five
 * from another M_HOME_UNDER_ICON.
 */
using UnityEngine;

//=================================================
//@class     :M_HOME_UNDER_ICON
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_HOME_UNDER_ICON : DB_TableBase {

	public M_HOME_UNDER_ICON(){
		this.POSITION_ID = -1;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.DIST_START_TIME = string.Empty;
		this.DISP_END_TIME = string.Empty;
	}

	//表示位置ID
	public int POSITION_ID { get; set; }
	//アセット名
	public string ASSET_NAME { get; set; }
	//アセットパス
	public string ASSET_PATH { get; set; }
	//配信開始日時
	public string DIST_START_TIME { get; set; }
	//表示終了日時
	public string DISP_END_TIME { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// Throws InvalidCastException if objParam is not an M_HOME_UNDER_ICON.
		var _source = (M_HOME_UNDER_ICON)objParam;
		this.POSITION_ID = _source.POSITION_ID;
		this.ASSET_NAME = _source.ASSET_NAME;
		this.ASSET_PATH = _source.ASSET_PATH;
		this.DIST_START_TIME = _source.DIST_START_TIME;
		this.DISP_END_TIME = _source.DISP_END_TIME;
	}
}
