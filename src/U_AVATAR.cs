using System.Data.SqlClient;

/// <summary>
/// ユーザーアバティデータ
/// </summary>
public class U_AVATAR:DB_TableBase
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public U_AVATAR()
    {
        // Every number, flags included, starts at -1, so an unfilled record holds -1 in each of
        // them rather than 0.
        this.ID = -1;
        this.USER_ID = -1;
        this.AVATAR_ID = -1;
        this.HAIR_ID = -1;
        this.CLOTHE_ID = -1;
        this.LEFT_ID = -1;
        this.RIGHT_ID = -1;
        // IS_ACTIVE and ENABLE are int flags, so they are compared as numbers rather than read as
        // booleans.
        this.IS_ACTIVE = -1;
        this.AVATAR_COSTS = -1;
        this.ENABLE = -1;
        // Insert and update times stay as raw strings with an empty default.
        this.INS_DATE = string.Empty;
        this.UPD_DATE = string.Empty;
    } // U_AVATAR

    /// <summary>
    /// ID
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// ユーザーID
    /// </summary>
    public int USER_ID { get; set; }

    /// <summary>
    /// アバティId
    /// </summary>
    public int AVATAR_ID { get; set; }

    /// <summary>
    /// 髪型ID
    /// </summary>
    public int HAIR_ID { get; set; }

    /// <summary>
    /// 服ID
    /// </summary>
    public int CLOTHE_ID { get; set; }

    /// <summary>
    /// 左手アイテムID
    /// </summary>
    public int LEFT_ID { get; set; }

    /// <summary>
    /// 右手アイテムID
    /// </summary>
    public int RIGHT_ID { get; set; }

    /// <summary>
    /// アクティブフラグ
    /// </summary>
     public int IS_ACTIVE { get; set; }
    
    /// <summary>
    /// アバタコスト
    /// </summary>
    public int AVATAR_COSTS { get; set; }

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
        // The cast throws InvalidCastException for another record type and NullReferenceException
        // on null.
        U_AVATAR bean = (U_AVATAR)objParam;

        // ID, USER_ID and AVATAR_ID are copied together, so the copy keeps the same row key.
        this.ID = bean.ID;
        this.USER_ID = bean.USER_ID;
        this.AVATAR_ID = bean.AVATAR_ID;
        this.HAIR_ID = bean.HAIR_ID;
        this.CLOTHE_ID = bean.CLOTHE_ID;
        this.LEFT_ID = bean.LEFT_ID;
        this.RIGHT_ID = bean.RIGHT_ID;
        this.IS_ACTIVE = bean.IS_ACTIVE;
        this.AVATAR_COSTS = bean.AVATAR_COSTS;
        this.ENABLE = bean.ENABLE;
        this.INS_DATE = bean.INS_DATE;
        this.UPD_DATE = bean.UPD_DATE;
    } // copy
} // class U_AVATAR
