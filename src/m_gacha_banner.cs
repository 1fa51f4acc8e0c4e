/*
 * Holds one row of a gacha banner table with ten columns. The constructor sets each one, and copy
 * overwrites all ten from another instance of the same type.
 */
using UnityEngine;

public  class  M_GACHA_BANNER:DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//************************************************* 
	public M_GACHA_BANNER()
	{
		// Integer columns start at -1 except GACHA_GROUP, which starts at 0; strings, including
		// START_DATE and END_DATE, start empty.
		BANNER_ID = -1;
		ASSET_NAME = string.Empty;
		ASSET_PATH = string.Empty;
		ORDER_NUM = -1;
		DISPLAY_SECONDS = -1;
		MOVE_TYPE = -1;
		MOVE_VALUE = string.Empty;
		GACHA_GROUP = 0;
		START_DATE = string.Empty;
		END_DATE = string.Empty;
	}

	///////////////
	//テーブルデータの定義
	//DB定義と一致させて下さい
	///////////////

	public int BANNER_ID { get; set; }
	public string ASSET_NAME { get; set; }
	public string ASSET_PATH { get; set; }
	public int ORDER_NUM { get; set; }
	public int DISPLAY_SECONDS { get; set; }
	public int MOVE_TYPE { get; set; }
	public string MOVE_VALUE { get; set; }
	public int GACHA_GROUP { get; set; }
	public string START_DATE { get; set; }
	public string END_DATE { get; set; }

	///////////////
	//コピー処理
	///////////////
	public override void copy(object objParam)
	{
		// The cast throws for another type and a null argument throws on the first read, both
		// before any column changes.
		M_GACHA_BANNER data = (M_GACHA_BANNER)objParam;
		this.BANNER_ID = data.BANNER_ID;
		this.ASSET_NAME = data.ASSET_NAME;
		this.ASSET_PATH = data.ASSET_PATH;
		this.ORDER_NUM = data.ORDER_NUM;
		this.DISPLAY_SECONDS = data.DISPLAY_SECONDS;
		this.MOVE_TYPE = data.MOVE_TYPE;
		this.MOVE_VALUE = data.MOVE_VALUE;
		this.GACHA_GROUP = data.GACHA_GROUP;
		this.START_DATE = data.START_DATE;
		this.END_DATE = data.END_DATE;
	}
}//end of M_GACHA_BANNER
