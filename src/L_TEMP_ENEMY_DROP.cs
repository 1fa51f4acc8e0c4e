using UnityEngine;

/// <summary>
/// 敵ドロップ情報テーブルクラス
/// </summary>
public class L_TEMP_ENEMY_DROP : DB_TableBase {
	/// <summary>
    /// コンストラクタ
	/// </summary>
	public L_TEMP_ENEMY_DROP()
	{
        this.ID = -1;
        this.ITEM_TYPE = -1;
        this.ITEM_ID = -1;
        // ITEM_NUM starts at -1, so a drop count summed without a check loses one for each unset
        // row.
        this.ITEM_NUM = -1;
        this.ICON_SPRITE_NAME = string.Empty;
        this.ICON_ASSET_NAME = string.Empty;
        this.ICON_ASSET_PATH = string.Empty;
        // ITEM_RANK starts at 0, listed as no rank, unlike the -1 given to the other numbers.
        this.ITEM_RANK = 0;
    }

	/// <summary> ID </summary>
	public int ID { get; set; }
	/// <summary> ドロップアイテムタイプ </summary>
	public int ITEM_TYPE { get; set; }
	/// <summary> ドロップアイテムID </summary>
	public int ITEM_ID { get; set; }
	/// <summary> ドロップアイテム数 </summary>
	public int ITEM_NUM { get; set; }
	/// <summary> 視聴率スプライト名 </summary>
	public string ICON_SPRITE_NAME { get; set; }
	/// <summary>
	/// 視聴率アセット名
	/// </summary>
	public string ICON_ASSET_NAME { get; set; }
	/// <summary> 視聴率アセットパス </summary>
	public string ICON_ASSET_PATH { get; set; }
	/// <summary>
	/// 0:なし, 1:レアドロップ, 2:ゴールドドロップ
	/// </summary>
	public int ITEM_RANK { get; set; }

	/// <summary>
	/// 更新処理(アップデート対応)
	/// </summary>
	public override void copy(object objParam)
	{
		// objParam must be an L_TEMP_ENEMY_DROP, and any other type throws at the cast.
		L_TEMP_ENEMY_DROP obj = (L_TEMP_ENEMY_DROP)objParam;
        this.ID = obj.ID;
        this.ITEM_TYPE = obj.ITEM_TYPE;
        this.ITEM_ID = obj.ITEM_ID;
        this.ITEM_NUM = obj.ITEM_NUM;
        this.ICON_SPRITE_NAME = obj.ICON_SPRITE_NAME;
        this.ICON_ASSET_NAME = obj.ICON_ASSET_NAME;
        this.ICON_ASSET_PATH = obj.ICON_ASSET_PATH;
        this.ITEM_RANK = obj.ITEM_RANK;
	}
}
