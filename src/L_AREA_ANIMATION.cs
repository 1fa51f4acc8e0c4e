/// <summary>
/// エリア解放演出済みテーブルクラス (EFFECT_FLAG 1: 再生済み)
/// </summary>
public class L_AREA_ANIMATION : DB_TableBase {
	public int AREA_ID { get; set; }
	public int EFFECT_FLAG { get; set; }
}
