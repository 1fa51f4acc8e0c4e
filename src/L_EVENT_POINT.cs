/// <summary>
/// Holds one event point entry: its id, name and display order, two date ranges kept as strings, a
/// move label, type and value, a total with its unit, and an asset name and path. Ints start at -1
/// and strings at string.Empty, and copy overwrites all fourteen properties from another
/// L_EVENT_POINT.
/// </summary>
public class L_EVENT_POINT : DB_TableBase
{
    public L_EVENT_POINT()
    {
        EVENT_POINT_ID = -1;
        EVENT_POINT_NAME = string.Empty;
        ORDER_NUM = -1;
        EVENT_PT_START_DATE = string.Empty;
        EVENT_PT_END_DATE = string.Empty;
        BUTTON_START_DATE = string.Empty;
        BUTTON_END_DATE = string.Empty;
        MOVE_LABEL = string.Empty;
        MOVE_TYPE = -1;
        MOVE_VALUE = string.Empty;
        TOTAL = -1;
        UNIT = string.Empty;
        ASSET_NAME = string.Empty;
        ASSET_PATH = string.Empty;
    }

    public int EVENT_POINT_ID { get; set; }
    public string EVENT_POINT_NAME { get; set; }
    public int ORDER_NUM { get; set; }
    /// <summary>
    /// The point period and the button period are two separate string pairs. Nothing here checks
    /// that one lies within the other or that each start comes before its end.
    /// </summary>
    public string EVENT_PT_START_DATE { get; set; }
    public string EVENT_PT_END_DATE { get; set; }
    public string BUTTON_START_DATE { get; set; }
    public string BUTTON_END_DATE { get; set; }
    public string MOVE_LABEL { get; set; }
    /// <summary>
    /// MOVE_TYPE starts at -1 here, while L_BOX_GACHA_LIST starts its MOVE_TYPE at 0.
    /// </summary>
    public int MOVE_TYPE { get; set; }
    public string MOVE_VALUE { get; set; }
    public int TOTAL { get; set; }
    public string UNIT { get; set; }
    public string ASSET_NAME { get; set; }
    public string ASSET_PATH { get; set; }

    public override void copy(object objParam)
    {
        L_EVENT_POINT param = (L_EVENT_POINT)objParam;

        this.EVENT_POINT_ID = param.EVENT_POINT_ID;
        this.EVENT_POINT_NAME = param.EVENT_POINT_NAME;
        this.ORDER_NUM = param.ORDER_NUM;
        this.EVENT_PT_START_DATE = param.EVENT_PT_START_DATE;
        this.EVENT_PT_END_DATE = param.EVENT_PT_END_DATE;
        this.BUTTON_START_DATE = param.BUTTON_START_DATE;
        this.BUTTON_END_DATE = param.BUTTON_END_DATE;
        this.MOVE_LABEL = param.MOVE_LABEL;
        this.MOVE_TYPE = param.MOVE_TYPE;
        this.MOVE_VALUE = param.MOVE_VALUE;
        this.TOTAL = param.TOTAL;
        this.UNIT = param.UNIT;
        this.ASSET_NAME = param.ASSET_NAME;
        this.ASSET_PATH = param.ASSET_PATH;
    }
}
