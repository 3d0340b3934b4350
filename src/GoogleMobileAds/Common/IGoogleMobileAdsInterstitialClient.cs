namespace GoogleMobileAds.Common
{
    // This is an internal interface that is implemented by the library. 
    // Consumers should never call these methods directly.
    internal interface IGoogleMobileAdsInterstitialClient
    {
       void CreateInterstitialAd(string adUnitId);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        /// <summary>
        /// Reports whether an ad has loaded, so ShowInterstitial can wait until one is ready.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
