/// <summary>
/// IDと件数のリスト
/// </summary>
public class CNT_LIST : DB_TableBase {
	public int ID { get; set; }
	public int CNT { get; set; }
}
