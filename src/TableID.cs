/// <summary>
/// Table identifiers in M_-prefixed upper case; each constant's name is its value without
/// underscores, e.g. MPAYMENTIOS holds "M_PAYMENT_IOS".
/// </summary>
public static class TableID
{
	public const string MAREA = "M_AREA";

	public const string MCARD = "M_CARD";

	public const string MGACHA = "M_GACHA";

	public const string MMAP = "M_MAP";

	public const string MSTAGE = "M_STAGE";

	public const string MMASTERMANAGEMENT = "M_MASTER_MANAGEMENT";

	public const string MPAYMENTANDROID = "M_PAYMENT_ANDROID";

	public const string MPAYMENTIOS = "M_PAYMENT_IOS";

	public const string MQUEST = "M_QUEST";

	public const string MTABLE = "M_TABLE";

	public const string MTEXT = "M_TEXT";
}
