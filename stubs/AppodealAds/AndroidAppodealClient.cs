// Stand-in for the ad network's Android client: no ad network here, so an ad type counts as loaded once it has
// been initialised, show writes to the console which ad it showed, and the other calls are only kept.
using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Android
{
	public class AndroidAppodealClient : IAppodealAdsClient
	{
		public bool testing { get; private set; }
		public bool locationPermissionCheck { get; private set; } = true;
		public int confirmed { get; private set; }
		public string appKey { get; private set; }
		int initialized;

		public void initialize(string appKey, int adTypes)
		{
			this.appKey = appKey;
			initialized |= adTypes;
		}

		public bool show(int adTypes)
		{
			if (!isLoaded(adTypes))
			{
				return false;
			}
			Console.WriteLine("Ad shown: " + (adTypes == Appodeal.SKIPPABLE_VIDEO ? "skippable video" : "interstitial"));
			return true;
		}

		public bool isLoaded(int adTypes)
		{
			return (initialized & adTypes) == adTypes;
		}

		public void setTesting(bool test)
		{
			testing = test;
		}

		public void disableLocationPermissionCheck()
		{
			locationPermissionCheck = false;
		}

		public void confirm(int adTypes)
		{
			confirmed |= adTypes;
		}
	}
}
