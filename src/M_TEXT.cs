/*
 * Holds one text row pairing a string TEXT_ID with its MESSAGE; both start empty, and copy
 * overwrites both from another M_TEXT.
 */
using UnityEngine;

//=================================================
//@class     :M_TEXT
//@function  :テーブルクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_TEXT : DB_TableBase {
	
    public M_TEXT () {
	    TEXT_ID = string.Empty;
	    MESSAGE = string.Empty;
	}

    //テキストID	
    public string TEXT_ID { get; set; }		
    //メッセージ	
    public string MESSAGE { get; set; }		

    public override void copy( object objParam ) {
	    // An argument of another type throws InvalidCastException.
	    M_TEXT source = (M_TEXT)objParam;

	    this.TEXT_ID = source.TEXT_ID;
	    this.MESSAGE = source.MESSAGE;
	}
}
