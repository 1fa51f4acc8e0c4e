/*
 * Holds one talk row: an ID, scenario, sheet and label names, a title, key type, save flag, asset
 * path, start and end strings, a scene type and an area ID. The constructor gives integers -1 and
 * strings empty, and copy overwrites all twelve columns from another M_TALK.
 */
using UnityEngine;

//=================================================
//@class     :M_TALK
//@function  :データクラス
/// <summary>
/// スクリプタブル変数クラス
/// </summary>
public class M_TALK : DB_TableBase {

	public M_TALK(){
		this.TALK_ID = -1;
		this.SCENARIOS_NAME = string.Empty;
		this.SHEET_NAME = string.Empty;
		this.LABEL_NAME = string.Empty;
		this.TITLE = string.Empty;
		this.KEY_TYPE = -1;
		this.SAVE_FLAG = -1;
		this.ASSET_PATH = string.Empty;
		this.START_DATE = string.Empty;
		this.END_DATE = string.Empty;
		this.SCENE_TYPE = -1;
		this.AREA_ID = -1;
	}

	//トークID
	public int TALK_ID { get; set; }
	public string SCENARIOS_NAME { get; set; }
	public string SHEET_NAME { get; set; }
	public string LABEL_NAME { get; set; }
	public string TITLE { get; set; }
	public int KEY_TYPE { get; set; }
	public int SAVE_FLAG { get; set; }
	public string ASSET_PATH { get; set; }
	public string START_DATE { get; set; }
	public string END_DATE { get; set; }
	public int SCENE_TYPE { get; set; }
	public int AREA_ID { get; set; }

	/// <summary>
	/// DataにObjを代入する。
	/// </summary>
	/// <param name="objParam">代入するデータ</param>
	public override void copy( object objParam ) { 

		// Another type throws InvalidCastException; null throws NullReferenceException on the next
		// line. A new property must be added here as well as in the constructor, or copy will
		// leave it unchanged on the target.
		var _source = (M_TALK)objParam;
		this.TALK_ID = _source.TALK_ID;
		this.SCENARIOS_NAME = _source.SCENARIOS_NAME;
		this.SHEET_NAME = _source.SHEET_NAME;
		this.LABEL_NAME = _source.LABEL_NAME;
		this.TITLE = _source.TITLE;
		this.KEY_TYPE = _source.KEY_TYPE;
		this.SAVE_FLAG = _source.SAVE_FLAG;
		this.ASSET_PATH = _source.ASSET_PATH;
		this.START_DATE = _source.START_DATE;
		this.END_DATE = _source.END_DATE;
		this.SCENE_TYPE = _source.SCENE_TYPE;
		this.AREA_ID = _source.AREA_ID;
	}
}
