/// <summary>
/// Same shape as L_COMEBACK_LOGIN_BONUS_ITEM_INFO: it adds ITEM_NAME and ITEM_COUNT to L_ITEM_INFO,
/// starting at string.Empty and -1, and copy sets only these two without calling base.copy.
/// </summary>
public class L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT : L_ITEM_INFO
{
    public L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT()
    {
        ITEM_NAME = string.Empty;
        ITEM_COUNT = - 1;
    }

    public string ITEM_NAME { get; set; }
    public int ITEM_COUNT { get; set; }

    public override void copy(object objParam)
    {
        L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT param = (L_COMEBACK_LOGIN_BONUS_ITEM_INFO_NEXT)objParam;

        this.ITEM_NAME = param.ITEM_NAME;
        this.ITEM_COUNT = param.ITEM_COUNT;
    }
}
