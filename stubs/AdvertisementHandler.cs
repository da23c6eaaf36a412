// Stand-in for the ad service: it shows no ad, it only counts the requests.
public static class AdvertisementHandler
{
	public static int requests;

	public static void ShowAds()
	{
		requests++;
	}
}
