using GoogleMobileAds.Api;

public class GoogleMobileAdsInterstitialScript {

	// The ad unit is the game's own, which this project does not hold: a placeholder.
	private const string INTERSTITIAL_AD_UNIT_ID = "INTERSTITIAL_AD_UNIT_ID";

	private static InterstitialAd interstitial;

	public static void RequestInterstitial() {
		interstitial = new InterstitialAd(INTERSTITIAL_AD_UNIT_ID);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	// Shown only once it has loaded.
	public static void ShowInterstitial() {
		if(interstitial.IsLoaded()) {
			interstitial.Show();
		}
	}
}
