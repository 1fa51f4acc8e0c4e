/*
 * Holds one row of a table whose columns combine avatar item data with material data. The
 * constructor fills the numeric columns and RARE with placeholders. Copy overwrites all 26
 * properties from another instance of the same type, so a new column must be added to the property
 * list and to copy together.
 */
using UnityEngine;

public class M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM : DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//*************************************************
	public M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM()
	{
		// Every integer column starts at -1 and RARE at an empty string; the other 12 string
		// columns, such as MATERIAL_NAME and ITEM_ASSET_PATH, are not set and stay null until
		// assigned or copied.
		AVATAR_ITEM_ID = -1;
		RANK = -1;
		RANK_UP_TYPE = -1;
		MATERIAL_ID = -1;
		MATERIAL_NUM = -1;
		MATERIAL_RANK = -1;
		MATERIAL_TYPE = -1;
		TARGET_SET_ID = -1;
		GENDER = -1;
		SERIES_ID = -1;
		RARE = string.Empty;
		MAX_RANK = -1;
		ITEM_COST = -1;
		AVATAR_ITEM_TYPE = -1;
	}
	public int AVATAR_ITEM_ID{get; set;}
	public int RANK{get; set;}
	public int RANK_UP_TYPE{get; set;}
	public int MATERIAL_ID{get; set;}
	public int MATERIAL_NUM{get; set;}
	public int MATERIAL_RANK{get; set;}
	public string MATERIAL_NAME{get; set;}
	public int MATERIAL_TYPE{get; set;}
	public string DESCRIPTION{get; set;}
	public string MATERIAL_ASSET_NAME{get; set;}
	public string MATERIAL_ASSET_PATH{get; set;}
	public int TARGET_SET_ID{get; set;}
	public int GENDER{get; set;}
	public string ITEM_ASSET_NAME{get; set;}
	public string ITEM_ASSET_PATH{get; set;}
	public string ITEM_MAX_RANK_ASSET_NAME{get; set;}
	public string ITEM_MAX_RANK_ASSET_PATH{get; set;}
	public int SERIES_ID{get; set;}
	public string SERIES_TYPE{get; set;}
	public string ITEM_NAME{get; set;}
	public string RARE{get; set;}
	public int MAX_RANK{get; set;}
	public int ITEM_COST{get; set;}
	public int AVATAR_ITEM_TYPE{get; set;}
	public string CATEGORY{get; set;}
	public string ICON_ASSET_PATH{get; set;}
	//コピー処理

	public override void copy(object objParam)
	{
		// The cast fails with InvalidCastException for another type, and a null argument throws on
		// the first read, in both cases before any property is overwritten.
		M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM data = (M_AVATAR_ITEM_RANK_UP_MATERIAL_ITEM)objParam;
		this.AVATAR_ITEM_ID = data.AVATAR_ITEM_ID ;
this.RANK = data.RANK ;
this.RANK_UP_TYPE = data.RANK_UP_TYPE ;
this.MATERIAL_ID = data.MATERIAL_ID ;
this.MATERIAL_NUM = data.MATERIAL_NUM ;
this.MATERIAL_RANK = data.MATERIAL_RANK ;
this.MATERIAL_TYPE = data.MATERIAL_TYPE ;
this.TARGET_SET_ID = data.TARGET_SET_ID ;
this.GENDER = data.GENDER ;
this.SERIES_ID = data.SERIES_ID ;
this.RARE = data.RARE ;
this.MAX_RANK = data.MAX_RANK ;
this.ITEM_COST = data.ITEM_COST ;
this.AVATAR_ITEM_TYPE = data.AVATAR_ITEM_TYPE ;
// The string columns are copied after the numeric ones; the order has no effect because each
// assignment is independent.
this.MATERIAL_NAME = data.MATERIAL_NAME ;
this.DESCRIPTION = data.DESCRIPTION ;
this.MATERIAL_ASSET_NAME = data.MATERIAL_ASSET_NAME ;
this.MATERIAL_ASSET_PATH = data.MATERIAL_ASSET_PATH ;
this.ITEM_ASSET_NAME = data.ITEM_ASSET_NAME ;
this.ITEM_ASSET_PATH = data.ITEM_ASSET_PATH ;
this.ITEM_MAX_RANK_ASSET_NAME = data.ITEM_MAX_RANK_ASSET_NAME ;
this.ITEM_MAX_RANK_ASSET_PATH = data.ITEM_MAX_RANK_ASSET_PATH ;
this.SERIES_TYPE = data.SERIES_TYPE ;
this.ITEM_NAME = data.ITEM_NAME ;
this.CATEGORY = data.CATEGORY ;
this.ICON_ASSET_PATH = data.ICON_ASSET_PATH ;

	}

}
