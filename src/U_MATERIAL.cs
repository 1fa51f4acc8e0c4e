using System.Data.SqlClient;

/// <summary>
/// user_material (take from excel)
/// </summary>
public class U_MATERIAL : DB_TableBase
{
    /// <summary>
    /// constructor
    /// </summary>
    public U_MATERIAL()
    {
        // Numbers start at -1 and timestamps start empty until the record is filled.
        this.ID = -1;
        this.USER_ID = -1;
        this.MATERIAL_ID = -1;
        // ENABLE is an int flag, so it is compared as a number.
        this.ENABLE = -1;
        this.INS_DATE = string.Empty;
        this.UPD_DATE = string.Empty;
    }
    /// <summary>
    /// id
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// user_id
    /// </summary>
    public int USER_ID { get; set; }

    /// <summary>
    /// material_id
    /// </summary>
    public int MATERIAL_ID { get; set; }

    /// <summary>
    /// enable
    /// </summary>
    public int ENABLE { get; set; }

    /// <summary>
    /// ins_date
    /// </summary>
    public string INS_DATE { get; set; }

    /// <summary>
    /// upd_date
    /// </summary>
    public string UPD_DATE { get; set; }

    /// <summary>
    /// コピー
    /// </summary>
    /// <param name="obj"></param>
    public override void copy(object objParam)
    {
        // The cast throws InvalidCastException for another type and NullReferenceException for
        // null.
        U_MATERIAL bean = (U_MATERIAL)objParam;

        this.ID = bean.ID;
        this.USER_ID = bean.USER_ID;
        this.MATERIAL_ID = bean.MATERIAL_ID;
        this.ENABLE = bean.ENABLE;
        this.INS_DATE = bean.INS_DATE;
        this.UPD_DATE = bean.UPD_DATE;
    }
} // class U_MATERIAL
