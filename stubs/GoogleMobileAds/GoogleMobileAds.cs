// Stand-in for the Google Mobile Ads plugin: no ads are served. BannerView and InterstitialAd work
// through one client that implements the plugin's client interfaces and logs what it is asked.
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		IGoogleMobileAdsBannerClient client = new AdClient();

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }

		public void Show() { client.ShowBannerView(); }

		public void Hide() { client.HideBannerView(); }

		public void Destroy() { client.DestroyBannerView(); }
	}

	public class InterstitialAd {
		IGoogleMobileAdsInterstitialClient client = new AdClient();

		public InterstitialAd(string adUnitId) {
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }

		public bool IsLoaded() { return client.IsLoaded(); }

		public void Show() { client.ShowInterstitial(); }

		public void Destroy() { client.DestroyInterstitial(); }
	}
}

namespace GoogleMobileAds.Common {
	using GoogleMobileAds.Api;

	internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
		string ad;
		bool loaded;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) {
			ad = "banner";
			Debug.Log("Ads: create banner " + adUnitId + " at the " + position);
		}

		public void CreateInterstitialAd(string adUnitId) {
			ad = "interstitial";
			Debug.Log("Ads: create interstitial " + adUnitId);
		}

		/// <summary>
		/// Loading succeeds at once and no ad is fetched, so IsLoaded is true straight after
		/// LoadAd. In the plugin, loading is asynchronous and IsLoaded stays false until an ad
		/// arrives.
		/// </summary>
		public void LoadAd(AdRequest request) {
			loaded = true;
			Debug.Log("Ads: load " + ad);
		}

		public bool IsLoaded() { return loaded; }

		public void ShowBannerView() { Debug.Log("Ads: show banner"); }

		public void HideBannerView() { Debug.Log("Ads: hide banner"); }

		public void DestroyBannerView() { Debug.Log("Ads: destroy banner"); }

		public void ShowInterstitial() { Debug.Log("Ads: show interstitial"); }

		public void DestroyInterstitial() { Debug.Log("Ads: destroy interstitial"); }
	}
}
