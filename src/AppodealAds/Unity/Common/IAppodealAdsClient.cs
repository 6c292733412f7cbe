namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// The platform side of the ad calls that Appodeal forwards.
    /// </summary>
    public interface IAppodealAdsClient
    {
        void initialize(string appKey, int adTypes);
        bool show(int adTypes);
        bool isLoaded(int adTypes);
        void setTesting(bool test);
        void disableLocationPermissionCheck();
        void confirm(int adTypes);
    }
}
