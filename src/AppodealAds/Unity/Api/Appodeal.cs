using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
	/// <summary>
	/// The ad calls of the game; each is forwarded to the one client that AppodealAdsClientFactory builds. Ad
	/// types are bit flags.
	/// </summary>
	public class Appodeal
	{
		public const int INTERSTITIAL = 1;
		public const int SKIPPABLE_VIDEO = 2;

		private static IAppodealAdsClient client;

		private static IAppodealAdsClient getInstance()
		{
			if (client == null)
			{
				client = AppodealAdsClientFactory.GetAppodealAdsClient();
			}
			return client;
		}

		public static void initialize(string appKey, int adTypes)
		{
			getInstance().initialize(appKey, adTypes);
		}

		public static bool show(int adTypes)
		{
			return getInstance().show(adTypes);
		}

		public static bool isLoaded(int adTypes)
		{
			return getInstance().isLoaded(adTypes);
		}

		public static void setTesting(bool test)
		{
			getInstance().setTesting(test);
		}

		public static void disableLocationPermissionCheck()
		{
			getInstance().disableLocationPermissionCheck();
		}

		public static void confirm(int adTypes)
		{
			getInstance().confirm(adTypes);
		}
	}
}
