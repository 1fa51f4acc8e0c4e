/// <summary>
/// Asc is 0 and Desc is 1, unlike SortOrder's 1 and -1.
/// </summary>
public enum Order
{
	Asc,
	Desc,
}
