using System.Data.SqlClient;

/// <summary>
/// user_management (take from excel)
/// </summary>
public class M_USER_MANAGEMENT : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public M_USER_MANAGEMENT()
    {
        // TABLE_ID starts empty and ID starts at -1 until the record is filled.
        this.TABLE_ID = string.Empty;
        this.ID = -1;
    }

    /// <summary>
    /// テーブルID(文字列)
    /// </summary>
    public string TABLE_ID { get; set; }

    /// <summary>
    /// ID
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws for a non-matching type, and a null argument throws on the first
        // property read.
        M_USER_MANAGEMENT bean = (M_USER_MANAGEMENT)objParam;

        this.TABLE_ID = bean.TABLE_ID;
        this.ID = bean.ID;

    } // copy
} // class M_USER_MANAGEMENT
