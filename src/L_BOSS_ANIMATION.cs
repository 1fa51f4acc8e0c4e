/// <summary>
/// Two-int row whose AREA_ID and EFFECT_FLAG both start at 0; copy overwrites both from another
/// L_BOSS_ANIMATION passed as object.
/// </summary>
public class L_BOSS_ANIMATION : DB_TableBase
{
    public L_BOSS_ANIMATION()
    {
        AREA_ID = 0;
        EFFECT_FLAG = 0;
    }
    public int AREA_ID { get; set; }
    public int EFFECT_FLAG { get; set; }

    public override void copy(object objParam)
    {
        L_BOSS_ANIMATION param = (L_BOSS_ANIMATION)objParam;

        this.AREA_ID = param.AREA_ID;
        this.EFFECT_FLAG = param.EFFECT_FLAG;
    }
}
