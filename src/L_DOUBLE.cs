/// <summary>
/// Holds, for one AREA_ID, the EXP_DOUBLE, DROP_DOUBLE and GP_DOUBLE multipliers, area and stage
/// icon assets, and a start and end date kept as strings. Ints start at 0 and strings at
/// string.Empty, and copy overwrites all ten properties from another L_DOUBLE.
/// </summary>
public class L_DOUBLE : DB_TableBase
{
    public L_DOUBLE()
    {
        // All three multipliers default to 0, not 1, so code that multiplies by an unset value
        // gets 0.
        AREA_ID = 0;
        EXP_DOUBLE = 0;
        DROP_DOUBLE = 0;
        GP_DOUBLE = 0;
        AREA_ASSET_NAME = string.Empty;
        AREA_ASSET_PATH = string.Empty;
        STAGE_ASSET_NAME = string.Empty;
        STAGE_ASSET_PATH = string.Empty;
        START_DATE = string.Empty;
        END_DATE = string.Empty;
    }
    public int AREA_ID { get; set; }

    /// <summary>
    /// EXPの倍率
    /// </summary>
    public int EXP_DOUBLE { get; set; }

    /// <summary>
    /// DROP_DOUBLE is an int like its neighbours, so only whole-number rates can be stored.
    /// </summary>
    public int DROP_DOUBLE { get; set; }

    /// <summary>
    /// ゴールドの倍率
    /// </summary>
    public int GP_DOUBLE { get; set; }

    /// <summary>
    /// エリアのアイコンファイル
    /// </summary>
    public string AREA_ASSET_NAME { get; set; }

    /// <summary>
    /// エリアのアイコンファイルパス
    /// </summary>
    public string AREA_ASSET_PATH { get; set; }

    /// <summary>
    /// ステージのアイコンファイル
    /// </summary>
    public string STAGE_ASSET_NAME { get; set; }

    /// <summary>
    /// ステージのアイコンファイルパス
    /// </summary>
    public string STAGE_ASSET_PATH { get; set; }

    /// <summary>
    /// goalの倍率の開始期間
    /// </summary>
    public string START_DATE { get; set; }

    /// <summary>
    /// goalの倍率の終了期間
    /// </summary>
    public string END_DATE { get; set; }

    public override void copy(object objParam)
    {
        L_DOUBLE param = (L_DOUBLE)objParam;

        this.AREA_ID = param.AREA_ID;
        this.EXP_DOUBLE = param.EXP_DOUBLE;
        this.DROP_DOUBLE = param.DROP_DOUBLE;
        this.GP_DOUBLE = param.GP_DOUBLE;
        this.AREA_ASSET_NAME = param.AREA_ASSET_NAME;
        this.AREA_ASSET_PATH = param.AREA_ASSET_PATH;
        this.STAGE_ASSET_NAME = param.STAGE_ASSET_NAME;
        this.STAGE_ASSET_PATH = param.STAGE_ASSET_PATH;
        this.START_DATE = param.START_DATE;
        this.END_DATE = param.END_DATE;
    }
}
