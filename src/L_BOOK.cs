/// <summary>
/// Holds one row of card book data as settable int and string properties and can overwrite itself
/// from another L_BOOK through copy. The constructor sets every int to -1 and every string to
/// string.Empty, so a new object has no null strings until a caller or copy assigns one.
/// </summary>
public class L_BOOK : DB_TableBase
{
    public L_BOOK()
    {
        CARD_ID = -1;
        CARD_NAME = string.Empty;
        BOOK_ID = -1;
        TYPE = -1;
        OWN_TYPE = -1;
        HP_INIT = -1;
        ATT_INIT = -1;
        DEF_INIT = -1;
        COST = -1;
        RARE = -1;
        IS_NEW = -1;
        SKILL_NAME = string.Empty;
        SKILL_EXPLAIN = string.Empty;
        ILLUSTRATOR = string.Empty;
        ASSET_NAME = string.Empty;
        ASSET_PATH = string.Empty;
    }
    public int CARD_ID { get; set; }
    public string CARD_NAME { get; set; }
    public int BOOK_ID { get; set; }
    public int TYPE { get; set; }
    public int OWN_TYPE { get; set; }
    public int HP_INIT { get; set; }
    public int ATT_INIT { get; set; }
    public int DEF_INIT { get; set; }
    public int COST { get; set; }
    public int RARE { get; set; }
    public int IS_NEW { get; set; }
    public string SKILL_NAME { get; set; }
    public string SKILL_EXPLAIN { get; set; }
    public string ILLUSTRATOR { get; set; }
    public string ASSET_NAME { get; set; }
    public string ASSET_PATH { get; set; }
    /// <summary>
    /// Casts objParam to L_BOOK, so a wrong type throws InvalidCastException and null throws
    /// NullReferenceException at the first property read. All sixteen properties are then assigned.
    /// Strings are copied by reference, and because .NET strings are immutable, neither object can
    /// change the other's text.
    /// </summary>
    public override void copy(object objParam)
    {
        L_BOOK param = (L_BOOK)objParam;

        this.CARD_ID = param.CARD_ID;
        this.CARD_NAME = param.CARD_NAME;
        this.BOOK_ID = param.BOOK_ID;
        this.TYPE = param.TYPE;
        this.OWN_TYPE = param.OWN_TYPE;
        this.HP_INIT = param.HP_INIT;
        this.ATT_INIT = param.ATT_INIT;
        this.DEF_INIT = param.DEF_INIT;
        this.COST = param.COST;
        this.RARE = param.RARE;
        this.IS_NEW = param.IS_NEW;
        this.SKILL_NAME = param.SKILL_NAME;
        this.SKILL_EXPLAIN = param.SKILL_EXPLAIN;
        this.ILLUSTRATOR = param.ILLUSTRATOR;
        this.ASSET_NAME = param.ASSET_NAME;
        this.ASSET_PATH = param.ASSET_PATH;
    }
}
