using System.Data.SqlClient;

/// <summary>
/// ユーザーアバティデータ
/// </summary>
public class U_AVATAR_BOOK:DB_TableBase
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public U_AVATAR_BOOK()
    {
        // Numbers and flags start at -1 and timestamps start empty until the record is filled.
        this.ID = -1;
        this.USER_ID = -1;
        this.AVATAR_ITEM_ID = -1;
        // IS_MAX_RANK is an int flag and starts at -1 like the other numbers.
        this.IS_MAX_RANK = -1;
        this.ENABLE = -1;
        this.INS_DATE = string.Empty;
        this.UPD_DATE = string.Empty;
    } // U_AVATAR_BOOK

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
    /// ランクMAXフラグ
    /// </summary>
    public int IS_MAX_RANK { get; set; }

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
        // The cast throws for a non-matching type; a null argument throws NullReferenceException.
        U_AVATAR_BOOK bean = (U_AVATAR_BOOK)objParam;

        this.ID = bean.ID;
        this.USER_ID = bean.USER_ID;
        this.AVATAR_ITEM_ID = bean.AVATAR_ITEM_ID;
        this.IS_MAX_RANK = bean.IS_MAX_RANK;
        this.ENABLE = bean.ENABLE;
        this.INS_DATE = bean.INS_DATE;
        this.UPD_DATE = bean.UPD_DATE;
    } // copy
} // class U_AVATAR_BOOK
