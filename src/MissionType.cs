/// <summary>
/// Starts at LoginTotal = 1, and WriteReview is 2.
/// </summary>
public enum MissionType
{
	LoginTotal = 1,
	WriteReview,
}
