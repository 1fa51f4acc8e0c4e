/// <summary>
/// 通信中のAPIの記録 (ローカル保存)
/// </summary>
public class APITRANSACTION : DB_TableBase {
	public string TRANSACTIONID { get; set; }
	public string API { get; set; }
	public string DODATE { get; set; }
}
