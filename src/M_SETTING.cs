using UnityEngine;

//=================================================
//@class     :M_SETTING
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_SETTING : DB_TableBase {

	/// <summary>
	/// Both key and value start empty. Callers that parse SETTING_VALUE must handle the empty
	/// string.
	/// </summary>
	public M_SETTING(){
		this.SETTING_KEY = string.Empty;
		this.SETTING_VALUE = string.Empty;
	}

	//設定キー
	public string SETTING_KEY { get; set; }
	//設定値
	public string SETTING_VALUE { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// The cast throws unless the argument is an M_SETTING.
		var _source = (M_SETTING)objParam;
		this.SETTING_KEY = _source.SETTING_KEY;
		this.SETTING_VALUE = _source.SETTING_VALUE;
	}
}
