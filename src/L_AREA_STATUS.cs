/// <summary>
/// エリア状況管理テーブルクラス
/// </summary>
public class L_AREA_STATUS : DB_TableBase {
	/// <summary>
	/// Plain row keyed by AREA_ID with int and string columns; the class holds values only and
	/// computes nothing from the two note totals.
	/// </summary>
	public int AREA_ID { get; set; }
	public int AREA_IS_CLEAR { get; set; }
	public int DISP_FLAG { get; set; }
	public int COMMING_SOON_FLAG { get; set; }
	public int LOCK_FLAG { get; set; }
	public int EFFECT_FLAG { get; set; }
	public string TAP_SOUND_PATH { get; set; }
	public string TAP_SOUND_NAME { get; set; }
	public int AREA_GET_NOTE_TOTAL { get; set; }
	public int AREA_NOTE_TOTAL { get; set; }
}
