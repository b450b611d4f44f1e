namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Receives state change notifications for your banner. You can send and receive notifications 
    /// for the following state changes:
    /// 1. Ad closed
    /// 2. Ad failed to load
    /// 3. Ad left the application
    /// 4. Ad opened
    /// 5. Ad loaded
    /// </summary>
    internal interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
