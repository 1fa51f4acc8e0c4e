using System.Data.SqlClient;

/// <summary>
/// twitter (take from excel)
/// </summary>
public class M_TWITTER : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public M_TWITTER()
    {
        // ID is a string in this table, so its empty default is the unset value rather than -1.
        this.ID = string.Empty;
        this.COMMENT = string.Empty;
        // Start and end dates are kept as text and are not validated here.
        this.START_DATE = string.Empty;
        this.END_DATE = string.Empty;
    }

    /// <summary>
    /// ID
    /// </summary>
    public string ID { get; set; }

    /// <summary>
    /// コメント
    /// </summary>
    public string COMMENT { get; set; }

    /// <summary>
    /// 公開期間
    /// </summary>
    public string START_DATE { get; set; }

    /// <summary>
    /// 終了日
    /// </summary>
    public string END_DATE { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast fails with InvalidCastException for another type; a null argument fails with
        // NullReferenceException.
        M_TWITTER bean = (M_TWITTER)objParam;

        this.ID = bean.ID;
        this.COMMENT = bean.COMMENT;
        this.START_DATE = bean.START_DATE;
        this.END_DATE = bean.END_DATE;

    } // copy
} // class M_TWITTER
