// Stand-in for the ad network: shows no ad, counts the ads that it was asked to show.
public static class AdsStandIn
{
	public static int shown;

	public static void show()
	{
		shown++;
	}
}
