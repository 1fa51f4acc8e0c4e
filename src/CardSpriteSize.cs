/// <summary>
/// Same order as CardEnhanceResultType: Small 0 through Large 2, then None 3.
/// </summary>
public enum CardSpriteSize
{
	Small,
	Medium,
	Large,
	None,
}
