// Stand-in for Unity Test Tools' TestResultState enum (the outcome of one test).
namespace UnityTest
{
    public enum TestResultState
    {
        Inconclusive,
        NotRunnable,
        Skipped,
        Ignored,
        Success,
        Failure,
        Error,
        Cancelled
    }
}
