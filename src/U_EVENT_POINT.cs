using System.Data.SqlClient;

/// <summary>
/// event_point (take from excel)
/// </summary>
public class U_EVENT_POINT : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public U_EVENT_POINT()
    {
        // The id and total start at -1 and the name starts empty.
        this.EVENT_POINT_ID = -1;
        this.EVENT_POINT_NAME = string.Empty;
        this.TOTAL = -1;
    }

    /// <summary>
    /// イベントポイントＩＤ
    /// </summary>
    public int EVENT_POINT_ID { get; set; }

    /// <summary>
    /// イベントポイント名
    /// </summary>
    public string EVENT_POINT_NAME { get; set; }

    /// <summary>
    /// 合計
    /// </summary>
    public int TOTAL { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws for a non-matching type; a null argument throws NullReferenceException.
        U_EVENT_POINT bean = (U_EVENT_POINT)objParam;

        this.EVENT_POINT_ID = bean.EVENT_POINT_ID;
        this.EVENT_POINT_NAME = bean.EVENT_POINT_NAME;
        this.TOTAL = bean.TOTAL;

    } // copy
} // class U_EVENT_POINT
