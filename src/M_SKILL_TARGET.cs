using UnityEngine;

//=================================================
//@class     :M_SKILL_TARGET
//@function  :CSかExcelのMacroで自動生成される
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_SKILL_TARGET : DB_TableBase {

	/// <summary>
	/// Both IDs start at -1.
	/// </summary>
	public M_SKILL_TARGET(){
		this.SKILL_TARGET_ID = -1;
		this.TARGET_ID = -1;
	}

	//相関ID
	public int SKILL_TARGET_ID { get; set; }
	//対象効果ID
	public int TARGET_ID { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// The cast throws unless the argument is an M_SKILL_TARGET.
		var _source = (M_SKILL_TARGET)objParam;
		this.SKILL_TARGET_ID = _source.SKILL_TARGET_ID;
		this.TARGET_ID = _source.TARGET_ID;
	}
}
