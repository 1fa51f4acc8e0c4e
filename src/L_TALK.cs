using UnityEngine;

/// <summary>
/// 会話管理テーブルクラス
/// </summary>
public class L_TALK : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TALK()
	{
        // Every field, ID included, starts at -1, so a row never filled differs from one holding a
        // real 0.
        this.ID = -1;
        this.USER_ID = -1;
        this.TALK_ID = -1;
        this.SCENE_TYPE = -1;
        this.AREA_ID = -1;
        this.EVENT_ID = -1;
    }

	/// <summary> ID </summary>
	public int ID { get; set; }
	/// <summary> ユーザID </summary>
	public int USER_ID { get; set; }
	/// <summary> 会話ID </summary>
	public int TALK_ID { get; set; }
	/// <summary> シーンタイプ </summary>
	public int SCENE_TYPE { get; set; }
	/// <summary> エリアID </summary>
	public int AREA_ID { get; set; }
	/// <summary> イベントID </summary>
	public int EVENT_ID { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// All six fields are copied, ID included, so the target row takes on the source's identity
		// as well.
		L_TALK obj = (L_TALK)objParam;
        this.ID = obj.ID;
        this.USER_ID = obj.USER_ID;
        this.TALK_ID = obj.TALK_ID;
        this.SCENE_TYPE = obj.SCENE_TYPE;
        this.AREA_ID = obj.AREA_ID;
        this.EVENT_ID = obj.EVENT_ID;
	}
}
