/// <summary>
/// Desc is -1 and Asc is 1, unlike Order, where Asc is 0.
/// </summary>
public enum SortOrder
{
	Desc = -1,
	Asc = 1,
}
