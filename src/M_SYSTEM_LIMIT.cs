/*
 * Holds one system limit row of an ID, an integer value and a comment, settable through either
 * constructor; it declares no copy override.
 */
using UnityEngine;

//=================================================
//@class     :M_SYSTEM_LIMIT
//@function  :システム制限項目テーブルクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_SYSTEM_LIMIT : DB_TableBase {
	
	/// <summary>
	/// This constructor leaves COMMENT unassigned, so it stays null.
	/// </summary>
	public M_SYSTEM_LIMIT(){
		this.LIMIT_ID = -1;
		this.LIMIT_VALUE = -1;
	}

	//-----------------------------------------------------
	public M_SYSTEM_LIMIT ( int LIMIT_ID, int LIMIT_VALUE, string COMMENT ) {
		this.LIMIT_ID = LIMIT_ID;
		this.LIMIT_VALUE = LIMIT_VALUE;
		this.COMMENT = COMMENT;
	}

	//制限ID
	public int LIMIT_ID { get; set; } 		
	//制限値
	public int LIMIT_VALUE { get; set; }				
	//備考
	public string COMMENT { get; set; } 

}
