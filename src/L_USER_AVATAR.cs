/// <summary>
/// Holds one user-avatar record of eighteen properties, including part ids such as HAIR_ID and
/// CLOTHE_ID, several int flags, two dates kept as strings, and an asset path and name. The
/// constructor sets every int to -1 and every string to empty, and copy overwrites all eighteen
/// from another L_USER_AVATAR.
/// </summary>
public class L_USER_AVATAR : DB_TableBase
{
	public int ID { get; set; }
	public int USER_ID { get; set; }
	public int AVATAR_ID { get; set; }
	public int HAIR_ID { get; set; }
	public int CLOTHE_ID { get; set; }
	public int LEFT_ID { get; set; }
	public int RIGHT_ID { get; set; }
	public int IS_ACTIVE { get; set; }
	public int AVATAR_COSTS { get; set; }
	public int ENABLE { get; set; }
	public string INS_DATE { get; set; }
	public string UPD_DATE { get; set; }
	public int CHARACTER_ID {get; set;}
	public int GENDER {get; set;}
	public string ASSET_NAME {get; set;}
	public string ASSET_PATH {get; set;}
	public int SERIES_ID {get; set;}
	public int IS_NEW { get; set; }
	
	public L_USER_AVATAR ()
	{
		// Using -1 instead of 0 for every int, flags included, lets a caller tell an unfilled
		// instance from one that holds a real 0.
		this.ID = -1;
		this.USER_ID = -1;
		this.AVATAR_ID = -1;
		this.HAIR_ID = -1;
		this.CLOTHE_ID = -1;
		this.LEFT_ID = -1;
		this.RIGHT_ID = -1;
		this.IS_ACTIVE = -1;
		this.AVATAR_COSTS = -1;
		this.ENABLE = -1;
		this.INS_DATE = string.Empty;
		this.UPD_DATE = string.Empty;
		this.CHARACTER_ID = -1;
		this.GENDER = -1;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.SERIES_ID = -1;
		this.IS_NEW = -1;
	}
	
	public override void copy (object objParam)
	{
		L_USER_AVATAR p1 = (L_USER_AVATAR)objParam;
		this.ID = p1.ID;
		this.USER_ID = p1.USER_ID;
		this.AVATAR_ID = p1.AVATAR_ID;
		this.HAIR_ID = p1.HAIR_ID;
		this.CLOTHE_ID = p1.CLOTHE_ID;
		this.LEFT_ID = p1.LEFT_ID;
		this.RIGHT_ID = p1.RIGHT_ID;
		this.IS_ACTIVE = p1.IS_ACTIVE;
		this.AVATAR_COSTS = p1.AVATAR_COSTS;
		this.ENABLE = p1.ENABLE;
		// INS_DATE and UPD_DATE are strings, so copy moves them as plain text with no parsing or
		// format check.
		this.INS_DATE = p1.INS_DATE;
		this.UPD_DATE = p1.UPD_DATE;
		this.CHARACTER_ID = p1.CHARACTER_ID;
		this.GENDER = p1.GENDER;
		this.ASSET_NAME = p1.ASSET_NAME;
		this.ASSET_PATH = p1.ASSET_PATH;
		this.SERIES_ID = p1.SERIES_ID;
		this.IS_NEW = p1.IS_NEW;
	}
}
