using GoogleMobileAds.Api;

public class GoogleMobileAdsScript {

	// The ad unit is the game's own, which this project does not hold: a placeholder.
	private const string BANNER_AD_UNIT_ID = "BANNER_AD_UNIT_ID";

	private static BannerView bannerView;

	// The first call makes and loads the banner at the bottom of the screen.
	public static void ShowBanner() {
		if(bannerView == null) {
			bannerView = new BannerView(BANNER_AD_UNIT_ID, AdSize.SmartBanner, AdPosition.Bottom);
			bannerView.LoadAd(new AdRequest.Builder().Build());
		}
		bannerView.Show();
	}

	public static void HideBanner() {
		if(bannerView != null) {
			bannerView.Hide();
		}
	}
}
