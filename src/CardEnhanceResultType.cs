public enum CardEnhanceResultType
{
	/// <summary>
	/// Small to Large run 0 to 2 in increasing size; None is no result yet.
	/// </summary>
	Small,
	Medium,
	Large,
	None,
}
