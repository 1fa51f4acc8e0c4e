/// <summary>
/// Ownership states numbered 0 to 5, with None as the zero default.
/// </summary>
public enum CardOwnType
{
	None,
	Owned,
	Owning,
	NotFound,
	Lock,
	EmptySelection,
}
