/// <summary>
/// Holds one news entry linking a user and a card, with the insert and update dates kept as
/// strings. copy overwrites all nine properties from another L_BREAKING_NEWS.
/// </summary>
public class L_BREAKING_NEWS : DB_TableBase
{
    public L_BREAKING_NEWS()
    {
        ID = 0;
        USER_ID = 0;
        USER_NAME = string.Empty;
        CARD_ID = 0;
        CARD_NAME = string.Empty;
        CARD_ATTRIBUTE_TYPE = 0;
        INS_DATE = string.Empty;
        UPD_DATE = string.Empty;
    }

    public int ID { get; set; }
    public int USER_ID { get; set; }
    public string USER_NAME { get; set; }
    public int CARD_ID { get; set; }
    public string CARD_NAME { get; set; }
    public int CARD_ATTRIBUTE_TYPE { get; set; }
    /// <summary>
    /// CHARACTER_ID is not set in the constructor, so it starts at the int default of 0, the same
    /// value the constructor gives the other ints.
    /// </summary>
    public int CHARACTER_ID { get; set; }
    public string INS_DATE { get; set; }
    public string UPD_DATE { get; set; }

    public override void copy(object objParam)
    {
        L_BREAKING_NEWS param = (L_BREAKING_NEWS)objParam;

        this.ID = param.ID;
        this.USER_ID = param.USER_ID;
        this.USER_NAME = param.USER_NAME;
        this.CARD_ID = param.CARD_ID;
        this.CARD_NAME = param.CARD_NAME;
        this.CARD_ATTRIBUTE_TYPE = param.CARD_ATTRIBUTE_TYPE;
        this.CHARACTER_ID = param.CHARACTER_ID;
        this.INS_DATE = param.INS_DATE;
        this.UPD_DATE = param.UPD_DATE;
    }
}
