/// <summary>
/// Same two-int layout as L_DECK_EVENT_SPECIAL_CARD but a separate type, so the cast in copy
/// rejects an instance of the other class.
/// </summary>
public class L_DECK_SPECIAL_CARD : DB_TableBase
{
    public L_DECK_SPECIAL_CARD()
    {
        DECK_ID = -1;
        DECK_ORDER = -1;
    }

    public int DECK_ID { get; set; }

    public int DECK_ORDER { get; set; }
    public override void copy(object objParam)
    {
        L_DECK_SPECIAL_CARD param = (L_DECK_SPECIAL_CARD)objParam;

        this.DECK_ID = param.DECK_ID;
        this.DECK_ORDER = param.DECK_ORDER;
    }
}
