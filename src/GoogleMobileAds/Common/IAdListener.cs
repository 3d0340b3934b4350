namespace GoogleMobileAds.Common
{
    // This is an internal interface that is implemented by the library. 
    // Consumers should never call these methods directly.
    internal interface IAdListener
    {
        // Called when an ad is received from the server.
        void FireAdLoaded();

        // Called when it fails to receive an ad from the server.
        void FireAdFailedToLoad(string message);

        // Called before opening an intent to browse to the ad destination URL.
        void FireAdOpened();

        // Called when the user is exiting an application after clicking a link in an ad.
        void FireAdClosing();

        // Called when the user has closed the intent the ad was presented in.
        void FireAdClosed();

        // Called when the user will be leaving the application, e.g. by tapping on the ad.
        void FireAdLeftApplication();
    }
}
