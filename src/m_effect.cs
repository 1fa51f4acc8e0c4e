/*
 * Holds one row of an effect table with five columns. The constructor sets each one, and copy
 * overwrites all five from another instance of the same type.
 */
using UnityEngine;

public class M_EFFECT : DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//*************************************************

	public M_EFFECT()
	{
		EFFECT_NAME = string.Empty;
		// EFFECT_ORDER is the only integer column and starts at -1; the four strings start empty.
		EFFECT_ORDER = -1;
		EFFECT = string.Empty;
		SE = string.Empty;
		EFFECT_PATH = string.Empty;
	}

	///////////////
	//テーブルデータの定義
	//DB定義と一致させて下さい
	///////////////

	public string EFFECT_NAME { get; set; }
	public int EFFECT_ORDER { get; set; }
	public string EFFECT { get; set; }
	public string SE { get; set; }
	public string EFFECT_PATH { get; set; }

	///////////////
	//コピー処理
	///////////////
	public override void copy(object objParam)
	{
		M_EFFECT data = (M_EFFECT)objParam;
		this.EFFECT_NAME = data.EFFECT_NAME;
		this.EFFECT_ORDER = data.EFFECT_ORDER;
		this.EFFECT = data.EFFECT;
		this.SE = data.SE;
		this.EFFECT_PATH = data.EFFECT_PATH;
	}
}
