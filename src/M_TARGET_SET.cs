using UnityEngine;

//=================================================
//@class     :M_TARGET_SET
//@function  :CSかExcelのMacroで自動生成される
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_TARGET_SET : DB_TableBase {

	/// <summary>
	/// The two IDs start at -1 and the description starts empty.
	/// </summary>
	public M_TARGET_SET(){
		this.TARGET_SET_ID = -1;
		this.TARGET_ID = -1;
		this.TARGET_SET_DESCRIPTION = string.Empty;
	}

	//ターゲットセットID
	public int TARGET_SET_ID { get; set; }
	//対象効果ID
	public int TARGET_ID { get; set; }
	//ターゲット名説明
	public string TARGET_SET_DESCRIPTION { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// The cast throws unless the argument is an M_TARGET_SET. All three fields are replaced.
		var _source = (M_TARGET_SET)objParam;
		this.TARGET_SET_ID = _source.TARGET_SET_ID;
		this.TARGET_ID = _source.TARGET_ID;
		this.TARGET_SET_DESCRIPTION = _source.TARGET_SET_DESCRIPTION;
	}
}
