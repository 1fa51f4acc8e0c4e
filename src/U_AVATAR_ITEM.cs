using System.Data.SqlClient;

/// <summary>
/// ユーザーアバティデータ
/// </summary>
public class U_AVATAR_ITEM:DB_TableBase
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public U_AVATAR_ITEM()
    {
        // Every numeric field starts at -1, including RANK, FAVORITE and ITEM_COST, so an unfilled
        // item holds -1 in each.
        this.ID = -1;
        this.USER_ID = -1;
        this.AVATAR_ITEM_ID = -1;
        // TARGET_SET_ID is stored as an int and starts at -1 like the other numbers.
        this.TARGET_SET_ID = -1;
        this.STATUS = -1;
        this.RANK = -1;
        this.FAVORITE = -1;
        this.ITEM_COST = -1;
        this.ENABLE = -1;
        this.INS_DATE = string.Empty;
        this.UPD_DATE = string.Empty;
    } // U_AVATAR_ITEM

    /// <summary>
    /// ID
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// ユーザーID
    /// </summary>
    public int USER_ID { get; set; }

    /// <summary>
    /// アバティID
    /// </summary>
    public int AVATAR_ITEM_ID { get; set; }

    /// <summary>
    /// セットフラグ
    /// </summary>
    public int TARGET_SET_ID { get; set; }

    /// <summary>
    /// ステータス
    /// </summary>
    public int STATUS { get; set; }

    /// <summary>
    /// ランク
    /// </summary>
    public int RANK { get; set; }

    /// <summary>
    /// お気に入りフラグ
    /// </summary>
    public int FAVORITE { get; set; }

    /// <summary>
    /// コスト
    /// </summary>
    public int ITEM_COST { get; set; }

    /// <summary>
    /// 有効フラグ
    /// </summary>
    public int ENABLE { get; set; }

    /// <summary>
    /// 登録日時
    /// </summary>
    public string INS_DATE { get; set; }

    /// <summary>
    /// 更新日時
    /// </summary>
    public string UPD_DATE { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws InvalidCastException for another type and NullReferenceException for
        // null.
        U_AVATAR_ITEM bean = (U_AVATAR_ITEM)objParam;

        this.ID = bean.ID;
        this.USER_ID = bean.USER_ID;
        this.AVATAR_ITEM_ID = bean.AVATAR_ITEM_ID;
        this.TARGET_SET_ID = bean.TARGET_SET_ID;
        this.STATUS = bean.STATUS;
        this.RANK = bean.RANK;
        // FAVORITE and ENABLE are int flags, copied as numbers.
        this.FAVORITE = bean.FAVORITE;
        this.ITEM_COST = bean.ITEM_COST;
        this.ENABLE = bean.ENABLE;
        this.INS_DATE = bean.INS_DATE;
        this.UPD_DATE = bean.UPD_DATE;
    } // copy
} // class U_AVATAR_ITEM
