/// <summary>
/// Holds one item entry of a box gacha as plain properties, with every int starting at 0 and every
/// string at string.Empty. copy takes another L_BOX_GACHA as object and overwrites all twelve
/// properties from it.
/// </summary>
public class L_BOX_GACHA : DB_TableBase
{
    public L_BOX_GACHA()
    {
        ID = 0;
        BOX_GACHA_ID = 0;
        ITEM_TYPE = 0;
        ITEM_ID = 0;
        ITEM_NUM = 0;
        ITEM_NAME = string.Empty;
        ASSET_PATH = string.Empty;
        ASSET_NAME = string.Empty;
        GET_COUNT = 0;
        MAX_COUNT = 0;
        BOX_COUNT = 0;
        RESET_TARGET = 0;
    }

    public int ID { get; set; }
    public int BOX_GACHA_ID { get; set; }
    public int ITEM_TYPE { get; set; }
    public int ITEM_ID { get; set; }
    public int ITEM_NUM { get; set; }
    public string ITEM_NAME { get; set; }
    public string ASSET_PATH { get; set; }
    public string ASSET_NAME { get; set; }
    /// <summary>
    /// GET_COUNT and MAX_COUNT are separate plain ints, and nothing here keeps GET_COUNT at or
    /// below MAX_COUNT, so any such bound must be enforced by the code that sets them.
    /// </summary>
    public int GET_COUNT { get; set; }
    public int MAX_COUNT { get; set; }
    public int BOX_COUNT { get; set; }
    public int RESET_TARGET { get; set; }

    /// <summary>
    /// A wrong type in objParam throws InvalidCastException at the cast.
    /// </summary>
    public override void copy(object objParam)
    {
        L_BOX_GACHA param = (L_BOX_GACHA)objParam;

        this.ID = param.ID;
        this.BOX_GACHA_ID = param.BOX_GACHA_ID;
        this.ITEM_TYPE = param.ITEM_TYPE;
        this.ITEM_ID = param.ITEM_ID;
        this.ITEM_NUM = param.ITEM_NUM;
        this.ITEM_NAME = param.ITEM_NAME;
        this.ASSET_PATH = param.ASSET_PATH;
        this.ASSET_NAME = param.ASSET_NAME;
        this.GET_COUNT = param.GET_COUNT;
        this.MAX_COUNT = param.MAX_COUNT;
        this.BOX_COUNT = param.BOX_COUNT;
        this.RESET_TARGET = param.RESET_TARGET;
    }
}
