/// <summary>
/// Holds one box gacha listing as plain properties: ids, a display order, date strings, pay values,
/// text, and asset names and paths. The constructor sets most ints to -1 but MOVE_TYPE and
/// TICKET_ITEM_ID to 0, and all strings to string.Empty. copy overwrites all twenty properties from
/// another L_BOX_GACHA_LIST.
/// </summary>
public class L_BOX_GACHA_LIST : DB_TableBase
{
    public L_BOX_GACHA_LIST()
    {
        BOX_GACHA_ID = -1;
        BOX_FLAG = -1;
        GACHA_NAME = string.Empty;
        VIEW_ORDER = -1;
        START_DATE = string.Empty;
        END_DATE = string.Empty;
        TITLE = string.Empty;
        SINGLE_PAY_VALUE = -1;
        N_TIMES_PAY_VALUE = -1;
        SINGLE_DESCRIPTION = string.Empty;
        N_TIMES_DESCRIPTION = string.Empty;
        ASSET_NAME = string.Empty;
        ASSET_PATH = string.Empty;
        BUTTON_ASSET_NAME = string.Empty;
        BUTTON_ASSET_PATH = string.Empty;
        TEN_BUTTON_ASSET_NAME = string.Empty;
        TEN_BUTTON_ASSET_PATH = string.Empty;
        // MOVE_TYPE and TICKET_ITEM_ID start at 0 rather than -1 like the other ints, so code
        // testing for an unset value must check each field's own default.
        MOVE_TYPE = 0;
        MOVE_VALUE = string.Empty;
        TICKET_ITEM_ID = 0;
    }
    public int BOX_GACHA_ID { get; set; }
    public int BOX_FLAG { get; set; }
    public string GACHA_NAME { get; set; }
    public int VIEW_ORDER { get; set; }
    /// <summary>
    /// START_DATE and END_DATE are kept as strings, not DateTime, so any parsing or comparison of
    /// the period happens in the code that reads them.
    /// </summary>
    public string START_DATE { get; set; }
    public string END_DATE { get; set; }
    public string TITLE { get; set; }
    /// <summary>
    /// SINGLE_PAY_VALUE and N_TIMES_PAY_VALUE are independent ints; nothing here derives one from
    /// the other.
    /// </summary>
    public int SINGLE_PAY_VALUE { get; set; }
    public int N_TIMES_PAY_VALUE { get; set; }
    public string SINGLE_DESCRIPTION { get; set; }
    public string N_TIMES_DESCRIPTION { get; set; }
    public string ASSET_NAME { get; set; }
    public string ASSET_PATH { get; set; }
    public string BUTTON_ASSET_NAME { get; set; }
    public string BUTTON_ASSET_PATH { get; set; }
    public string TEN_BUTTON_ASSET_NAME { get; set; }
    public string TEN_BUTTON_ASSET_PATH { get; set; }
    public int MOVE_TYPE { get; set; }
    public string MOVE_VALUE { get; set; }
    public int TICKET_ITEM_ID { get; set; }

    /// <summary>
    /// Each assignment copies a value or a string reference; a wrong type in objParam throws at the
    /// cast.
    /// </summary>
    public override void copy(object objParam)
    {
        L_BOX_GACHA_LIST param = (L_BOX_GACHA_LIST)objParam;

        this.BOX_GACHA_ID = param.BOX_GACHA_ID;
        this.BOX_FLAG = param.BOX_FLAG;
        this.GACHA_NAME = param.GACHA_NAME;
        this.VIEW_ORDER = param.VIEW_ORDER;
        this.START_DATE = param.START_DATE;
        this.END_DATE = param.END_DATE;
        this.TITLE = param.TITLE;
        this.SINGLE_PAY_VALUE = param.SINGLE_PAY_VALUE;
        this.N_TIMES_PAY_VALUE = param.N_TIMES_PAY_VALUE;
        this.SINGLE_DESCRIPTION = param.SINGLE_DESCRIPTION;
        this.N_TIMES_DESCRIPTION = param.N_TIMES_DESCRIPTION;
        this.ASSET_NAME = param.ASSET_NAME;
        this.ASSET_PATH = param.ASSET_PATH;
        this.BUTTON_ASSET_NAME = param.BUTTON_ASSET_NAME;
        this.BUTTON_ASSET_PATH = param.BUTTON_ASSET_PATH;
        this.TEN_BUTTON_ASSET_NAME = param.TEN_BUTTON_ASSET_NAME;
        this.TEN_BUTTON_ASSET_PATH = param.TEN_BUTTON_ASSET_PATH;
        this.MOVE_TYPE = param.MOVE_TYPE;
        this.MOVE_VALUE = param.MOVE_VALUE;
        this.TICKET_ITEM_ID = param.TICKET_ITEM_ID;
    }
}
