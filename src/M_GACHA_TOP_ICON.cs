/*
 * Holds one gacha top icon row: a position ID, an asset name and path, two time strings and an
 * integer ENABLE flag, with copy overwriting all six from another M_GACHA_TOP_ICON.
 */
using UnityEngine;

//=================================================
//@class     :M_GACHA_TOP_ICON
//@function  :CSかExcelのMacroで自動生成される
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_GACHA_TOP_ICON : DB_TableBase {

	public M_GACHA_TOP_ICON(){
		this.POSITION_ID = -1;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.DIST_START_TIME = string.Empty;
		this.DISP_END_TIME = string.Empty;
		// ENABLE starts at 0 rather than -1 like POSITION_ID, so a fresh row's flag reads as zero.
		this.ENABLE = 0;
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
	//利用フラグ
	public int ENABLE { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// An argument of another type throws InvalidCastException here; the time strings are
		// copied as they are, unparsed.
		var _source = (M_GACHA_TOP_ICON)objParam;
		this.POSITION_ID = _source.POSITION_ID;
		this.ASSET_NAME = _source.ASSET_NAME;
		this.ASSET_PATH = _source.ASSET_PATH;
		this.DIST_START_TIME = _source.DIST_START_TIME;
		this.DISP_END_TIME = _source.DISP_END_TIME;
		this.ENABLE = _source.ENABLE;
	}
}
