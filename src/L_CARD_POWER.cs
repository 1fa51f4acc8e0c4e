/// <summary>
/// Holds one row pairing USER_ID and ID_CARD_ID with ATT_ADD, DEF_ADD and HP_ADD amounts, all ints
/// starting at 0. copy overwrites all six properties from another L_CARD_POWER.
/// </summary>
public class L_CARD_POWER : DB_TableBase
{
    public L_CARD_POWER()
    {
        ID = 0;
        USER_ID = 0;
        ID_CARD_ID = 0;
        ATT_ADD = 0;
        DEF_ADD = 0;
        HP_ADD = 0;
    }

    public int ID { get; set; }
    public int USER_ID { get; set; }
    public int ID_CARD_ID { get; set; }
    public int ATT_ADD { get; set; }
    public int DEF_ADD { get; set; }
    public int HP_ADD { get; set; }

    public override void copy(object objParam)
    {
        L_CARD_POWER param = (L_CARD_POWER)objParam;

        this.ID = param.ID;
        this.USER_ID = param.USER_ID;
        this.ID_CARD_ID = param.ID_CARD_ID;
        this.ATT_ADD = param.ATT_ADD;
        this.DEF_ADD = param.DEF_ADD;
        this.HP_ADD = param.HP_ADD;

    }
}
