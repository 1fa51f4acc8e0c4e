using UnityEngine;

/// <summary>
/// ステージ状況管理テーブルクラス
/// </summary>
public class L_STAGE_STATUS : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_STAGE_STATUS()
	{
        this.AREA_ID = 0;
        this.STAGE_ID = 0;
        this.QUEST_ID = 0;
        this.QUEST_SUB_ID = 0;
        // 0 is the not-cleared value, so a new row reads as an uncleared quest.
        this.QUEST_IS_CLEAR = 0;
        // Both note counts start at 0, so a collected-to-total ratio on a fresh row is 0/0, and
        // integer division there throws DivideByZeroException.
        this.GET_NOTE_TOTAL = 0;
        this.NOTE_TOTAL = 0;
    }

	/// <summary> エリアID </summary>
	public int AREA_ID { get; set; }
	/// <summary> ステージID </summary>
	public int STAGE_ID { get; set; }
	/// <summary> クエストID </summary>
	public int QUEST_ID { get; set; }
	/// <summary> サブクエストID </summary>
	public int QUEST_SUB_ID { get; set; }
	/// <summary>
	/// クエストクリアフラグ
	/// 0=未クリア 1=クリア
	/// </summary>
	public int QUEST_IS_CLEAR { get; set; }
	/// <summary> 取得済みノート数 </summary>
	public int GET_NOTE_TOTAL { get; set; }
	/// <summary> ノート総数 </summary>
	public int NOTE_TOTAL { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_STAGE_STATUS obj = (L_STAGE_STATUS)objParam;
        this.AREA_ID = obj.AREA_ID;
        this.STAGE_ID = obj.STAGE_ID;
        this.QUEST_ID = obj.QUEST_ID;
        this.QUEST_SUB_ID = obj.QUEST_SUB_ID;
        this.QUEST_IS_CLEAR = obj.QUEST_IS_CLEAR;
        this.GET_NOTE_TOTAL = obj.GET_NOTE_TOTAL;
        this.NOTE_TOTAL = obj.NOTE_TOTAL;
	}
}
