/// <summary>
/// Holds USER_ID, starting at -1, with two float volume values that start at 0. copy overwrites all
/// three properties from another L_CONFIG.
/// </summary>
public class L_CONFIG : DB_TableBase
{
    public L_CONFIG()
    {
        USER_ID = -1;
        BGM_VOLUMED = 0;
        SE_VOLUME = 0;
    }

    public int USER_ID { get; set; }

    public float BGM_VOLUMED { get; set; }

    public float SE_VOLUME { get; set; }
    public override void copy(object objParam)
    {
        L_CONFIG param = (L_CONFIG)objParam;

        this.USER_ID = param.USER_ID;
        this.BGM_VOLUMED = param.BGM_VOLUMED;
        this.SE_VOLUME = param.SE_VOLUME;
    }
}
