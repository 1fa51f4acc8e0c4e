using UnityEngine;

/// <summary>
/// 壊れるブロックの情報テーブルクラス
/// </summary>
public class L_TEMP_EFFECT_TILE : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_EFFECT_TILE()
	{
        // ID is a block ID, as in L_TEMP_BREAK_TILE, and it starts at 0 there as well.
        this.ID = 0;
        // All five strings start empty, not null, so string methods can be called on a fresh row.
        this.AVATAR_MOTION_NAME = string.Empty;
        this.EFFECT_ASSET_PATH = string.Empty;
        this.EFFECT_ASSET_NAME = string.Empty;
        this.SOUND_ASSET_PATH = string.Empty;
        this.SOUND_ASSET_NAME = string.Empty;
    }

	/// <summary> ブロックID </summary>
	public int ID { get; set; }
	/// <summary>
	/// アバターのモーションネーム
	/// </summary>
	public string AVATAR_MOTION_NAME { get; set; }
	/// <summary> エフェクトのアセットのパス </summary>
	public string EFFECT_ASSET_PATH { get; set; }
	/// <summary> エフェクトのアセット名 </summary>
	public string EFFECT_ASSET_NAME { get; set; }
	/// <summary> SEのアセットのパス </summary>
	public string SOUND_ASSET_PATH { get; set; }
	/// <summary> SEのアセット名 </summary>
	public string SOUND_ASSET_NAME { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// Throws InvalidCastException for any other row type.
		L_TEMP_EFFECT_TILE obj = (L_TEMP_EFFECT_TILE)objParam;
        this.ID = obj.ID;
        this.AVATAR_MOTION_NAME = obj.AVATAR_MOTION_NAME;
        this.EFFECT_ASSET_PATH = obj.EFFECT_ASSET_PATH;
        this.EFFECT_ASSET_NAME = obj.EFFECT_ASSET_NAME;
        this.SOUND_ASSET_PATH = obj.SOUND_ASSET_PATH;
        this.SOUND_ASSET_NAME = obj.SOUND_ASSET_NAME;
	}
}
