/*
 * Holds one row of an avatar animation table as mutable properties, given defaults on construction
 * and overwritten in place by copy. Callers create an instance, then either set properties or call
 * copy with another instance of the same type.
 */
using UnityEngine;

public class M_AVATAR_ANIMATION : DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//*************************************************

	public M_AVATAR_ANIMATION()
	{
		// Integer columns start at 0 and string columns at an empty string; START_DATE and
		// END_DATE are not set here, so they stay null until assigned or copied.
		ID = 0;
		SCENE = string.Empty;
		MOTION_NAME = string.Empty;
		TARGET_SET_ID = 0;
		HEAD_ID = string.Empty;
		HEAD_RANK = string.Empty;
		BODY_ID = string.Empty;
		BODY_RANK = string.Empty;
		ITEM_L_ID = string.Empty;
		ITEM_L_RANK = string.Empty;
		ITEM_R_ID = string.Empty;
		ITEM_R_RANK = string.Empty;
		RATE = 0;
		SP_ASSET_PATH = string.Empty;
		SP_ASSET_NAME = string.Empty;
	}

	///////////////
	//テーブルデータの定義
	//DB定義と一致させて下さい
	///////////////

	public int ID {get; set;}
	public string SCENE {get; set;}
	public string MOTION_NAME {get; set;}
	public int TARGET_SET_ID {get; set;}
	public string HEAD_ID {get; set;}
	public string HEAD_RANK {get; set;}
	public string BODY_ID {get; set;}
	public string BODY_RANK {get; set;}
	public string ITEM_L_ID {get; set;}
	public string ITEM_L_RANK {get; set;}
	public string ITEM_R_ID {get; set;}
	public string ITEM_R_RANK {get; set;}
	public int RATE {get; set;}
	public string SP_ASSET_PATH {get; set;}
	public string SP_ASSET_NAME {get; set;}
	public string START_DATE {get; set;}
	public string END_DATE {get; set;}


	///////////////
	//コピー処理
	///////////////
	public override void copy(object objParam)
	{
		// A null argument passes this cast and then throws NullReferenceException on the first
		// read, and an object of another type throws InvalidCastException, in both cases before
		// any property changes.
		M_AVATAR_ANIMATION data = (M_AVATAR_ANIMATION)objParam;
		this.ID = data.ID;
		this.SCENE = data.SCENE;
		this.MOTION_NAME = data.MOTION_NAME;
		this.TARGET_SET_ID = data.TARGET_SET_ID;
		this.HEAD_ID = data.HEAD_ID;
		this.HEAD_RANK = data.HEAD_RANK;
		this.BODY_ID = data.BODY_ID;
		this.BODY_RANK = data.BODY_RANK;
		this.ITEM_L_ID = data.ITEM_L_ID;
		this.ITEM_L_RANK = data.ITEM_L_RANK;
		this.ITEM_R_ID = data.ITEM_R_ID;
		this.ITEM_R_RANK = data.ITEM_R_RANK;
		this.RATE = data.RATE;
		this.SP_ASSET_PATH = data.SP_ASSET_PATH;
		this.SP_ASSET_NAME = data.SP_ASSET_NAME;
		this.START_DATE = data.START_DATE;
		this.END_DATE = data.END_DATE;
	}

}
