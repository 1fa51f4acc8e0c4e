using System.Data.SqlClient;

/// <summary>
/// ユーザーアバティデータ
/// </summary>
public class U_AVATAR_MATERIAL:DB_TableBase
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public U_AVATAR_MATERIAL()
    {
        // MATERIAL_CNT starts at -1, not 0, so code that adds to the count must handle a record
        // that was never filled.
        this.ID = -1;
        this.USER_ID = -1;
        this.MATERIAL_ID = -1;
        // A count of -1 is the starting value of this field, not a count of materials held.
        this.MATERIAL_CNT = -1;
        this.ENABLE = -1;
        this.INS_DATE = string.Empty;
        this.UPD_DATE = string.Empty;
    } // U_AVATAR_MATERIAL

    /// <summary>
    /// ID
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// ユーザーID
    /// </summary>
    public int USER_ID { get; set; }

    /// <summary>
    /// マテリアルID
    /// </summary>
    public int MATERIAL_ID { get; set; }

    /// <summary>
    /// カウント
    /// </summary>
    public int MATERIAL_CNT { get; set; }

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
        // The cast throws for another type; a null argument throws NullReferenceException.
        U_AVATAR_MATERIAL bean = (U_AVATAR_MATERIAL)objParam;

        this.ID = bean.ID;
        this.USER_ID = bean.USER_ID;
        this.MATERIAL_ID = bean.MATERIAL_ID;
        this.MATERIAL_CNT = bean.MATERIAL_CNT;
        this.ENABLE = bean.ENABLE;
        this.INS_DATE = bean.INS_DATE;
        this.UPD_DATE = bean.UPD_DATE;
    } // copy
} // class U_AVATAR_MATERIAL
