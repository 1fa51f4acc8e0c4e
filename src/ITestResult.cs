/*
 * Read-only contract for one test's outcome: every member is a getter, and TestResultState comes
 * from UnityTest.
 */
using UnityTest;

public interface ITestResult
{
	TestResultState ResultState
	{
		get;
	}

	string Message
	{
		get;
	}

	bool Executed
	{
		get;
	}

	string Name
	{
		get;
	}

	string FullName
	{
		get;
	}

	bool IsSuccess
	{
		get;
	}

	double Duration
	{
		get;
	}

	string StackTrace
	{
		get;
	}
}
