using System.Data.SqlClient;

/// <summary>
/// user_background (take from excel)
/// </summary>
public class U_BACKGROUND : DB_TableBase
{
	/// <summary>
	/// constructor
	/// </summary>
	public U_BACKGROUND()
	{
		// Both fields start at 0 here rather than -1.
		this.BG_ID = 0;
		this.SORT_NO = 0;
	}
	/// <summary>
	/// BG_ID
	/// </summary>
	public int BG_ID  { get; set; }

	/// <summary>
	/// SORT_NO
	/// </summary>
	public int SORT_NO  { get; set; }

	/// <summary>
	/// コピー
	/// </summary>
	/// <param name="obj"></param>
	public override void copy(object objParam)
	{
		// The cast throws InvalidCastException for another type and NullReferenceException for
		// null.
		U_BACKGROUND bean = (U_BACKGROUND)objParam;

		this.BG_ID = bean.BG_ID;
		this.SORT_NO = bean.SORT_NO;
		
	} // copy
} // class U_BACKGROUND
