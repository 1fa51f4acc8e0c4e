using UnityEngine;

/// <summary>
/// ステージ絵画状況管理テーブルクラス
/// </summary>
public class L_STAGE_PICTURE_STATUS : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_STAGE_PICTURE_STATUS()
	{
        // All three keys start at 0, so a fresh row cannot be told apart from area 0, stage 0,
        // time zone 0.
        this.AREA_ID = 0;
        this.STAGE_ID = 0;
        this.TIMEZONE = 0;
    }

	/// <summary> エリアID </summary>
	public int AREA_ID { get; set; }
	/// <summary> ステージID </summary>
	public int STAGE_ID { get; set; }
	/// <summary> 時間帯 </summary>
	public int TIMEZONE { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		L_STAGE_PICTURE_STATUS obj = (L_STAGE_PICTURE_STATUS)objParam;
        this.AREA_ID = obj.AREA_ID;
        this.STAGE_ID = obj.STAGE_ID;
        this.TIMEZONE = obj.TIMEZONE;
	}
}
