namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // This is an internal interface that is implemented by the library. 
    // Consumers should never call these methods directly.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates the banner for one ad unit, size and screen edge; the other calls act on it.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
