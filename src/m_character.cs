/*
 * Holds one row of a character table with seven columns. The constructor sets them all, and copy
 * overwrites all seven from another instance of the same type.
 */
using UnityEngine;

public class M_CHARACTER : DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//*************************************************
	public M_CHARACTER()
	{
		// CHARACTER_ID, ATTRIBUTE_ID and GENDER start at -1, and the four string columns start
		// empty, so no property of a fresh object is null.
		CHARACTER_ID = -1;
		CHARACTER_NAME = string.Empty;
		FULL_NAME_JP = string.Empty;
		FULL_NAME_EN = string.Empty;
		ATTRIBUTE_ID = -1;
		GENDER = -1;
		DESCRIPTION = string.Empty;
	}
	public int CHARACTER_ID{get; set;}
	public string CHARACTER_NAME{get; set;}
	public string FULL_NAME_JP{get; set;}
	public string FULL_NAME_EN{get; set;}
	public int ATTRIBUTE_ID{get; set;}
	public int GENDER{get; set;}
	public string DESCRIPTION{get; set;}

	//コピー処理

	public override void copy(object objParam)
	{
		M_CHARACTER data = (M_CHARACTER)objParam;
		this.CHARACTER_ID = data.CHARACTER_ID ;
this.CHARACTER_NAME = data.CHARACTER_NAME ;
this.FULL_NAME_JP = data.FULL_NAME_JP ;
this.FULL_NAME_EN = data.FULL_NAME_EN ;
this.ATTRIBUTE_ID = data.ATTRIBUTE_ID ;
this.GENDER = data.GENDER ;
this.DESCRIPTION = data.DESCRIPTION ;

	}

}
