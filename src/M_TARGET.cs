using UnityEngine;

//=================================================
//@class     :M_TARGET
//@function  :CSかExcelのMacroで自動生成される
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_TARGET : DB_TableBase {

	/// <summary>
	/// Both IDs start at -1.
	/// </summary>
	public M_TARGET(){
		this.TARGET_ID = -1;
		this.ATTRIBUTE_ID = -1;
	}

	//対象効果ID
	public int TARGET_ID { get; set; }
	//属性ID
	public int ATTRIBUTE_ID { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// The cast throws unless the argument is an M_TARGET.
		var _source = (M_TARGET)objParam;
		this.TARGET_ID = _source.TARGET_ID;
		this.ATTRIBUTE_ID = _source.ATTRIBUTE_ID;
	}
}
