/*
 * Holds one row of an event table with 18 columns, among them start and end dates for the event
 * and for its reward period, kept as strings. The constructor sets every column, and copy
 * overwrites all 18 from another instance of the same type; no date text is parsed or checked
 * here.
 */
using UnityEngine;

public class M_EVENT : DB_TableBase
{
	//*************************************************
	//テーブル結合するときはあらかじめ定義しておいて下さい
	//*************************************************

	public M_EVENT()
	{
		// Integer columns start at -1 except EPISODE_EVENT_FLAG, which starts at 0; strings start
		// empty, so the date columns on a fresh object are empty rather than null.
		EVENT_ID = -1;
		EVENT_TYPE = -1;
		DAY_TYPE = -1;
		START_DATE = string.Empty;
		END_DATE = string.Empty;
		REWARD_START_DATE = string.Empty;
		REWARD_END_DATE = string.Empty;
		TITLE = string.Empty;
		COMMENT = string.Empty;
		MUSIC_ID = -1;
		RESOURCES_IMG_PATH = string.Empty;
		RESOURCES_IMG_FILE_NAME = string.Empty;
		RESOURCES_BGM_PATH = string.Empty;
		RESOURCES_BGM_FILE_NAME = string.Empty;
		ONE_DAY_CHALLENGE_COUNT = -1;
		REMAINING_COUNT = -1;
		EPISODE_EVENT_FLAG = 0;
		EPISODE_EVENT_COMMENT = string.Empty;
	}

	///////////////
	//テーブルデータの定義
	//DB定義と一致させて下さい
	///////////////

	public int EVENT_ID { get; set; }
	public int EVENT_TYPE { get; set; }
	public int DAY_TYPE { get; set; }
	/// <summary>
	/// The four date columns are text, so ordering them as strings only matches time order if every
	/// row uses the same fixed-width format.
	/// </summary>
	public string START_DATE { get; set; }
	public string END_DATE { get; set; }
	public string REWARD_START_DATE { get; set; }
	public string REWARD_END_DATE { get; set; }
	public string TITLE { get; set; }
	public string COMMENT { get; set; }
	public int MUSIC_ID { get; set; }
	public string RESOURCES_IMG_PATH { get; set; }
	public string RESOURCES_IMG_FILE_NAME { get; set; }
	public string RESOURCES_BGM_PATH { get; set; }
	public string RESOURCES_BGM_FILE_NAME { get; set; }
	public int ONE_DAY_CHALLENGE_COUNT { get; set; }
	public int REMAINING_COUNT { get; set; }
	public int EPISODE_EVENT_FLAG { get; set; }
	public string EPISODE_EVENT_COMMENT { get; set; }

	///////////////
	//コピー処理
	///////////////
	public override void copy(object objParam)
	{
		// Another type throws InvalidCastException and null throws on the first read, in both
		// cases before any column changes.
		M_EVENT data = (M_EVENT)objParam;
		this.EVENT_ID = data.EVENT_ID;
		this.EVENT_TYPE = data.EVENT_TYPE;
		this.DAY_TYPE = data.DAY_TYPE;
		this.START_DATE = data.START_DATE;
		this.END_DATE = data.END_DATE;
		this.REWARD_START_DATE = data.REWARD_START_DATE;
		this.REWARD_END_DATE = data.REWARD_END_DATE;
		this.TITLE = data.TITLE;
		this.COMMENT = data.COMMENT;
		this.MUSIC_ID = data.MUSIC_ID;
		this.RESOURCES_IMG_PATH = data.RESOURCES_IMG_PATH;
		this.RESOURCES_IMG_FILE_NAME = data.RESOURCES_IMG_FILE_NAME;
		this.RESOURCES_BGM_PATH = data.RESOURCES_BGM_PATH;
		this.RESOURCES_BGM_FILE_NAME = data.RESOURCES_BGM_FILE_NAME;
		this.ONE_DAY_CHALLENGE_COUNT = data.ONE_DAY_CHALLENGE_COUNT;
		this.REMAINING_COUNT = data.REMAINING_COUNT;
		this.EPISODE_EVENT_FLAG = data.EPISODE_EVENT_FLAG;
		this.EPISODE_EVENT_COMMENT = data.EPISODE_EVENT_COMMENT;
	}

}
