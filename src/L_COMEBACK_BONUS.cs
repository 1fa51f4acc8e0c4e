/// <summary>
/// Holds one comeback bonus step: ids, a GET_STATUS int, and the reward icon's path and name. Ints
/// start at -1 and strings at string.Empty, and copy overwrites all five properties from another
/// L_COMEBACK_BONUS.
/// </summary>
public class L_COMEBACK_BONUS : DB_TableBase
{
    public L_COMEBACK_BONUS()
    {
        BONUS_ID = -1;
        BONUS_COUNT = -1;
        GET_STATUS = -1;
        REWARD_ICON_PATH = string.Empty;
        REWARD_ICON_NAME = string.Empty;
    }
    public int BONUS_ID { get; set; }
    public int BONUS_COUNT { get; set; }
    public int GET_STATUS { get; set; }
    public string REWARD_ICON_PATH { get; set; }
    public string REWARD_ICON_NAME { get; set; }

    public override void copy(object objParam)
    {
        L_COMEBACK_BONUS param = (L_COMEBACK_BONUS)objParam;

        this.BONUS_ID = param.BONUS_ID;
        this.BONUS_COUNT = param.BONUS_COUNT;
        this.GET_STATUS = param.GET_STATUS;
        this.REWARD_ICON_PATH = param.REWARD_ICON_PATH;
        this.REWARD_ICON_NAME = param.REWARD_ICON_NAME;
    }
}
