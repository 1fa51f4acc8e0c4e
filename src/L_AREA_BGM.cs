/// <summary>
/// エリアBGMレベルテーブルクラス
/// </summary>
public class L_AREA_BGM : DB_TableBase {
	public int AREA_ID { get; set; }
	public int BGM_LV { get; set; }
}
