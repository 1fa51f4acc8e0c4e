using System.Data.SqlClient;
/// <summary>
/// RESULT (take from excel)
/// </summary>
public class RESULT : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public RESULT()
    {
        // CODE starts at -1 and the three texts start empty until a server result is copied in.
        this.CODE = -1;
        this.MESSAGE = string.Empty;
        this.APPVERSION = string.Empty;
        this.MAINTENANCE_WORD = string.Empty;
    } // RESULT

    /// <summary>
    /// 実行結果コード
    /// </summary>
    public int CODE { get; set; }

    /// <summary>
    /// 実行結果メッセージ
    /// </summary>
    public string MESSAGE { get; set; }

    /// <summary>
    /// VERSION
    /// </summary>
    public string APPVERSION { get; set; }

    /// <summary>
    /// メンテナンス文言
    /// </summary>
    public string MAINTENANCE_WORD { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws InvalidCastException for another type; a null argument throws
        // NullReferenceException.
        RESULT bean = (RESULT)objParam;

        this.CODE = bean.CODE;
        this.MESSAGE = bean.MESSAGE;
        this.APPVERSION = bean.APPVERSION;
        this.MAINTENANCE_WORD = bean.MAINTENANCE_WORD;
    } // copy
} // class RESULT
