using UnityEngine;

//=================================================
//@class     :M_MASTER_MANAGEMENT
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_MASTER_MANAGEMENT : DB_TableBase {

	/// <summary>
	/// VERSION starts at 0.0f and CNT at -1. A row that was never filled compares as version zero.
	/// </summary>
	public M_MASTER_MANAGEMENT(){
		this.TABLE_ID = string.Empty;
		this.VERSION = 0.0f;
		this.CNT = -1;
	}

	//テーブルID
	public string TABLE_ID { get; set; }
	//バージョン
	public float VERSION { get; set; }
	//合計数
	public int CNT { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// The cast throws unless the argument is an M_MASTER_MANAGEMENT.
		var _source = (M_MASTER_MANAGEMENT)objParam;
		this.TABLE_ID = _source.TABLE_ID;
		// VERSION is a float, so exact equality checks on it depend on how the value was parsed.
		this.VERSION = _source.VERSION;
		this.CNT = _source.CNT;
	}
}
