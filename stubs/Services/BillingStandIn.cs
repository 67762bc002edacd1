// Stand-in for in-app billing: the store is not ready, unless a test's own call sets ready.
public static class BillingStandIn
{
	public static bool ready;

	public static bool isInitialized()
	{
		return ready;
	}
}
