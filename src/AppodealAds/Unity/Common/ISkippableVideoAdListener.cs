namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// Callbacks for skippable video events, one method per event.
    /// </summary>
    public interface ISkippableVideoAdListener
    {
        void onSkippableVideoLoaded();
        void onSkippableVideoFailedToLoad();
        void onSkippableVideoShown();
        void onSkippableVideoClosed();
        void onSkippableVideoFinished();
    }
}
