/// <summary>
/// Holds one signboard record of six properties: the constructor gives both strings empty values
/// and both ID and DIALOG_TYPE -1, and copy overwrites all six from another L_TEMP_SIGNBOARD.
/// </summary>
public class L_TEMP_SIGNBOARD : DB_TableBase
{
	public int ID { get; set; }
	public string TITLE { get; set; }
	public string MESSAGE { get; set; }
	public string ASSET_NAME { get; set; }
	public string ASSET_PATH { get; set; }
	public int DIALOG_TYPE { get; set; }

	public L_TEMP_SIGNBOARD ()
	{
		this.ID = -1;
		this.TITLE = string.Empty;
		this.MESSAGE = string.Empty;
		this.ASSET_NAME = string.Empty;
		this.ASSET_PATH = string.Empty;
		this.DIALOG_TYPE = -1;
	}

	public override void copy (object objParam)
	{
		// A null objParam passes this cast and then fails at the first property read.
		L_TEMP_SIGNBOARD p1 = (L_TEMP_SIGNBOARD)objParam;
		this.ID = p1.ID;
		this.TITLE = p1.TITLE;
		this.MESSAGE = p1.MESSAGE;
		this.ASSET_NAME = p1.ASSET_NAME;
		this.ASSET_PATH = p1.ASSET_PATH;
		this.DIALOG_TYPE = p1.DIALOG_TYPE;
	}
}
