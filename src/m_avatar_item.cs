/*
 * Holds one row of an avatar item table. Every property gets a placeholder at construction, and
 * copy overwrites all 19 of them from another instance of the same type.
 */
using UnityEngine;

public class M_AVATAR_ITEM : DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//*************************************************

	public M_AVATAR_ITEM()
	{
		// Integer columns start at -1 except VERSION, which starts at 0, so a test for -1 cannot
		// show whether VERSION was loaded; string columns start empty rather than null.
		AVATAR_ITEM_ID = -1;
		BOOK_ID = -1;
		TARGET_SET_ID = -1;
		AVATAR_ITEM_TYPE = -1;
		GENDER = -1;
		ASSET_NAME = string.Empty;
		ASSET_PATH = string.Empty;
		MAX_RANK_ASSET_NAME = string.Empty;
		MAX_RANK_ASSET_PATH = string.Empty;
		SERIES_ID = -1;
		SERIES_TYPE = string.Empty;
		ITEM_NAME = string.Empty;
		RARE = string.Empty;
		MAX_RANK = -1;
		ITEM_COST = -1;
		AVATAR_ITEM_TYPE = -1;
		SP_TYPE = -1;
		CATEGORY = string.Empty;
		ICON_ASSET_PATH = string.Empty;
		VERSION = 0;
	}

	///////////////
	//テーブルデータの定義
	//DB定義と一致させて下さい
	///////////////

	public int AVATAR_ITEM_ID {get; set;}
	public int BOOK_ID {get; set;}
	public int TARGET_SET_ID {get; set;}
	public int GENDER {get; set;}
	public string ASSET_NAME {get; set;}
	public string ASSET_PATH {get; set;}
	public string MAX_RANK_ASSET_NAME {get; set;}
	public string MAX_RANK_ASSET_PATH {get; set;}
	public int SERIES_ID {get; set;}
	public string SERIES_TYPE {get; set;} 
	public string ITEM_NAME {get; set;}
	public string RARE {get; set;}
	public int MAX_RANK {get; set;}
	public int ITEM_COST {get; set;}
	public int AVATAR_ITEM_TYPE {get; set;}
	public int SP_TYPE {get; set;}
	public string CATEGORY {get; set;}
	public string ICON_ASSET_PATH {get; set;}
	public int VERSION {get; set;}

	///////////////
	//コピー処理
	///////////////
	public override void copy(object objParam)
	{
		// Throws InvalidCastException for a different type and NullReferenceException for null,
		// both before any assignment, so a failed call leaves this object unchanged.
		M_AVATAR_ITEM data = (M_AVATAR_ITEM)objParam;

		this.AVATAR_ITEM_ID = data.AVATAR_ITEM_ID;
		this.BOOK_ID = data.BOOK_ID;
		this.TARGET_SET_ID = data.TARGET_SET_ID;
		this.AVATAR_ITEM_TYPE = data.AVATAR_ITEM_TYPE;
		this.GENDER = data.GENDER;
		// String properties are assigned by reference; because C# strings are immutable, this
		// shares no changeable state between the two objects.
		this.ASSET_NAME = data.ASSET_NAME;
		this.ASSET_PATH = data.ASSET_PATH;
		this.MAX_RANK_ASSET_NAME = data.MAX_RANK_ASSET_NAME;
		this.MAX_RANK_ASSET_PATH = data.MAX_RANK_ASSET_PATH;
		this.SERIES_ID = data.SERIES_ID;
		this.SERIES_TYPE = data.SERIES_TYPE;
		this.ITEM_NAME = data.ITEM_NAME;
		this.RARE = data.RARE;
		this.MAX_RANK = data.MAX_RANK;
		this.ITEM_COST = data.ITEM_COST;
		this.AVATAR_ITEM_TYPE = data.AVATAR_ITEM_TYPE;
		this.SP_TYPE = data.SP_TYPE;
		this.CATEGORY = data.CATEGORY;
		this.ICON_ASSET_PATH = data.ICON_ASSET_PATH;
		this.VERSION = data.VERSION;
	}
}
