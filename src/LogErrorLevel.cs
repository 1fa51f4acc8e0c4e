/// <summary>
/// Severity rises from DEBUG 1 to FATAL 5, and TIME comes after them as 6.
/// </summary>
public enum LogErrorLevel
{
	DEBUG = 1,
	INFO,
	WARN,
	ERROR,
	FATAL,
	TIME,
}
