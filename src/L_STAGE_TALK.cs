using UnityEngine;

/// <summary>
/// ステージ進行会話テーブルクラス
/// </summary>
public class L_STAGE_TALK : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_STAGE_TALK()
	{
        this.AREA_ID = 0;
        this.TALK_ID = 0;
    }

	/// <summary> エリアID </summary>
	public int AREA_ID { get; set; }
	/// <summary> 進行会話指定 </summary>
	public int TALK_ID { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// A null objParam passes the cast, then throws NullReferenceException at the first read.
		L_STAGE_TALK obj = (L_STAGE_TALK)objParam;
        this.AREA_ID = obj.AREA_ID;
        this.TALK_ID = obj.TALK_ID;
	}
}
