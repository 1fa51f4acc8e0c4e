/*
 * Holds one payment banner row: ID, type, asset name and path, an integer platform, start and end
 * strings, and an ENABLE flag, with copy transferring all eight columns from another
 * M_PAYMENT_BANNER.
 */
using UnityEngine;

//=================================================
//@class     :M_PAYMENT_BANNER
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// </summary>
public class M_PAYMENT_BANNER : DB_TableBase {

	public M_PAYMENT_BANNER(){
		this.BANNER_ID = -1;
		this.TYPE = -1;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.PLATFORM = -1;
		this.START_DATE = string.Empty;
		this.END_DATE = string.Empty;
		// ENABLE starts at -1 here, whereas M_GACHA_TOP_ICON starts its ENABLE at 0, so code
		// reading both flags cannot assume the same unset value.
		this.ENABLE = -1;
	}

	//バナーID
	public int BANNER_ID { get; set; }
	//タイプ
	public int TYPE { get; set; }
	//アセット名
	public string ASSET_NAME { get; set; }
	//アセットパス
	public string ASSET_PATH { get; set; }
	//プラットフォーム
	public int PLATFORM { get; set; }
	//配信開始日時
	public string START_DATE { get; set; }
	//表示終了日時
	public string END_DATE { get; set; }
	//利用フラグ
	public int ENABLE { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		var _source = (M_PAYMENT_BANNER)objParam;
		this.BANNER_ID = _source.BANNER_ID;
		this.TYPE = _source.TYPE;
		this.ASSET_NAME = _source.ASSET_NAME;
		this.ASSET_PATH = _source.ASSET_PATH;
		this.PLATFORM = _source.PLATFORM;
		this.START_DATE = _source.START_DATE;
		this.END_DATE = _source.END_DATE;
		this.ENABLE = _source.ENABLE;
	}
}
