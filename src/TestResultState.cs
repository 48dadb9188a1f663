/*
 * Lists the states a test result can take, from inconclusive to cancelled.
 */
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
