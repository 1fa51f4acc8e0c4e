/*
 * Holds one target character row that combines a target set (ID, effect ID, description), an
 * attribute (ID, name) and a character (ID, short name, Japanese and English full names, gender)
 * in a single record. The constructor gives integers -1 and strings empty, and copy overwrites all
 * ten columns from another M_TARGET_CHARACTER.
 */
using UnityEngine;

//=================================================
//@class     :M_TARGET_CHARACTER
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// マスターPGより提供
/// </summary>
public class M_TARGET_CHARACTER : DB_TableBase {

	public M_TARGET_CHARACTER(){
		// TARGET_SET_ID, TARGET_ID and TARGET_SET_DESCRIPTION repeat M_TARGET_SET's columns, and
		// TARGET_ID with ATTRIBUTE_ID repeat M_TARGET's.
		this.TARGET_SET_ID = -1;
		this.TARGET_ID = -1;
		this.TARGET_SET_DESCRIPTION = string.Empty;
		this.ATTRIBUTE_ID = -1;
		this.ATTRIBUTE_NAME = string.Empty;
		this.CHARACTER_ID = -1;
		this.CHARACTER_NAME = string.Empty;
		this.FULL_NAME_JP = string.Empty;
		this.FULL_NAME_EN = string.Empty;
		this.GENDER = -1;
	}

	//ターゲットセットID
	public int TARGET_SET_ID { get; set; }
	//対象効果ID
	public int TARGET_ID { get; set; }
	//ターゲット名説明
	public string TARGET_SET_DESCRIPTION { get; set; }
	//属性ID
	public int ATTRIBUTE_ID { get; set; }
	//属性名
	public string ATTRIBUTE_NAME { get; set; }
	//キャラクターID
	public int CHARACTER_ID { get; set; }
	//キャラクター名
	public string CHARACTER_NAME { get; set; }
	//キャラクター名（日本語フルネーム）
	public string FULL_NAME_JP { get; set; }
	//キャラクター名（英語フルネーム）
	public string FULL_NAME_EN { get; set; }
	//性別
	public int GENDER { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// An argument of another type throws InvalidCastException here.
		var _source = (M_TARGET_CHARACTER)objParam;
		this.TARGET_SET_ID = _source.TARGET_SET_ID;
		this.TARGET_ID = _source.TARGET_ID;
		this.TARGET_SET_DESCRIPTION = _source.TARGET_SET_DESCRIPTION;
		this.ATTRIBUTE_ID = _source.ATTRIBUTE_ID;
		this.ATTRIBUTE_NAME = _source.ATTRIBUTE_NAME;
		this.CHARACTER_ID = _source.CHARACTER_ID;
		this.CHARACTER_NAME = _source.CHARACTER_NAME;
		this.FULL_NAME_JP = _source.FULL_NAME_JP;
		this.FULL_NAME_EN = _source.FULL_NAME_EN;
		this.GENDER = _source.GENDER;
	}
}
