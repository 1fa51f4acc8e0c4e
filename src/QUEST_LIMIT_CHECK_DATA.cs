using System.Data.SqlClient;
/// <summary>
/// QUEST_LIMIT_CHECK_DATA (take from excel)
/// </summary>
public class QUEST_LIMIT_CHECK_DATA : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public QUEST_LIMIT_CHECK_DATA()
    {
        // Only ID gets a default here; the three condition strings start as null, so callers must
        // check them for null before use.
        this.ID = -1;
    } // QUEST_LIMIT_CHECK_DATA

    /// <summary>
    /// ID
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// 実行条件ID
    /// </summary>
    public string EVENT_QUEST_LIMIT_ID { get; set; }

    /// <summary>
    /// 実行条件値
    /// </summary>
    public string EVENT_QUEST_LIMIT_VALUE { get; set; }

    /// <summary>
    /// 実行条件文言
    /// </summary>
    public string EVENT_QUEST_LIMIT_TEXT { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws InvalidCastException for another type; null fails with
        // NullReferenceException.
        QUEST_LIMIT_CHECK_DATA bean = (QUEST_LIMIT_CHECK_DATA)objParam;

        this.ID = bean.ID;
        // The condition id, value and text are copied as a set, so the copy keeps them matched to
        // each other.
        this.EVENT_QUEST_LIMIT_ID = bean.EVENT_QUEST_LIMIT_ID;
        this.EVENT_QUEST_LIMIT_VALUE = bean.EVENT_QUEST_LIMIT_VALUE;
        this.EVENT_QUEST_LIMIT_TEXT = bean.EVENT_QUEST_LIMIT_TEXT;
    } // copy
} // class QUEST_LIMIT_CHECK_DATA
