/// <summary>
/// エリア進行会話テーブルクラス
/// </summary>
public class L_AREA_TALK : DB_TableBase {
	public int AREA_ID { get; set; }
	public int TALK_ID { get; set; }
}
