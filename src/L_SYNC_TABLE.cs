using UnityEngine;

/// <summary>
/// マスタ更新履歴管理テーブルクラス
/// </summary>
public class L_SYNC_TABLE : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_SYNC_TABLE()
	{
        // Strings start empty, not null, so a fresh row can be read with string methods directly.
        this.TRANSACTIONID = string.Empty;
        this.API = string.Empty;
        // -1 keeps a row with no recorded count apart from one that downloaded 0 records.
        this.DOWNLOAD_CNT = -1;
    }

	/// <summary> 値 </summary>
	public string TRANSACTIONID { get; set; }
	/// <summary> APIフラグ </summary>
	public string API { get; set; }
	/// <summary> DL済みデータ数 </summary>
	public int DOWNLOAD_CNT { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_SYNC_TABLE obj = (L_SYNC_TABLE)objParam;
        this.TRANSACTIONID = obj.TRANSACTIONID;
        this.API = obj.API;
        this.DOWNLOAD_CNT = obj.DOWNLOAD_CNT;
	}
}
