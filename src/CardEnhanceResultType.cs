public enum CardEnhanceResultType
{
	/// <summary>
	/// Values run 0 to 2 in increasing size.
	/// </summary>
	Small,
	Medium,
	Large,
}
