/*
 * Holds one row of a BGM table as mutable properties. The constructor sets every column, and copy
 * overwrites all eight from another instance of the same type.
 */
using UnityEngine;

public class M_BGM :  DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//*************************************************

	public M_BGM()
	{
		// All integer columns start at 0, so a BGM_ID of 0 on a fresh object cannot be told apart
		// from a row whose ID really is 0.
		BGM_ID = 0;
		AREA_ID = 0;
		QUEST_TYPE = 0;
		MUSIC_ID = 0;
		BGM_LEVEL = 0;
		RESOURCES_BGM_PATH = string.Empty;
		RESOURCES_BGM_FILE_NAME = string.Empty;
		COMMENT = string.Empty;
	}

	///////////////
	//テーブルデータの定義
	//DB定義と一致させて下さい
	///////////////

	public int BGM_ID { get; set; }
	public int AREA_ID { get; set; }
	public int QUEST_TYPE { get; set; }
	public int MUSIC_ID { get; set; }
	public int BGM_LEVEL { get; set; }
	public string RESOURCES_BGM_PATH { get; set; }
	public string RESOURCES_BGM_FILE_NAME { get; set; }
	public string COMMENT { get; set; }

	///////////////
	//コピー処理
	///////////////
	public override void copy(object objParam)
	{
		M_BGM data = (M_BGM)objParam;
		this.BGM_ID = data.BGM_ID;
		this.AREA_ID = data.AREA_ID;
		this.QUEST_TYPE = data.QUEST_TYPE;
		this.MUSIC_ID = data.MUSIC_ID;
		this.BGM_LEVEL = data.BGM_LEVEL;
		this.RESOURCES_BGM_PATH = data.RESOURCES_BGM_PATH;
		this.RESOURCES_BGM_FILE_NAME = data.RESOURCES_BGM_FILE_NAME;
		this.COMMENT = data.COMMENT;
	}

}
