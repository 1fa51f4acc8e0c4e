using System.Diagnostics;

/// <summary>
/// The game's log. Log writes through UnityEngine.Debug by level; CheckRapTime logs the lap time
/// since the previous check and the time since the measurement began.
/// </summary>
public static class Log4u
{
	private static readonly Stopwatch rapWatch = Stopwatch.StartNew();
	private static double lastRapTime;

	public static void Log(string msg, LogErrorLevel level = LogErrorLevel.DEBUG)
	{
		string text = "[" + level + "] " + msg;
		switch (level)
		{
			case LogErrorLevel.WARN:
				UnityEngine.Debug.LogWarning(text);
				break;
			case LogErrorLevel.ERROR:
			case LogErrorLevel.FATAL:
				UnityEngine.Debug.LogError(text);
				break;
			default:
				UnityEngine.Debug.Log(text);
				break;
		}
	}

	/// <summary>
	/// withStackTrace appends the caller's stack trace to the message.
	/// </summary>
	public static void Log(string msg, bool withStackTrace, LogErrorLevel level)
	{
		Log(withStackTrace ? msg + "\n" + new StackTrace(1, true) : msg, level);
	}

	/// <summary>
	/// isStart begins a new measurement (the callers pass true where a button press starts an
	/// action); every check logs its lap and the total since that start.
	/// </summary>
	public static void CheckRapTime(string msg, bool isStart = false)
	{
		if (isStart)
		{
			rapWatch.Restart();
			lastRapTime = 0;
		}
		double now = rapWatch.Elapsed.TotalSeconds;
		Log(msg + " [lap " + (now - lastRapTime).ToString("0.000") + "s / total " + now.ToString("0.000") + "s]", LogErrorLevel.TIME);
		lastRapTime = now;
	}
}
