using System.Data.SqlClient;

/// <summary>
/// user_pvp_detail (take from excel)
/// </summary>
public class U_PVP_DETAIL : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public U_PVP_DETAIL()
    {
        // Both fields start at -1, so an unfilled record has no player and a clear count of -1.
        this.PLAYER_ID = -1;
        this.CLEAR_COUNT = -1;
    }

    /// <summary>
    /// プレイヤーID
    /// </summary>
    public int PLAYER_ID { get; set; }

    /// <summary>
    /// クリア回数
    /// </summary>
    public int CLEAR_COUNT { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws InvalidCastException for another type and NullReferenceException for
        // null.
        U_PVP_DETAIL bean = (U_PVP_DETAIL)objParam;

        this.PLAYER_ID = bean.PLAYER_ID;
        this.CLEAR_COUNT = bean.CLEAR_COUNT;
    }
} // class U_PVP_DETAIL
