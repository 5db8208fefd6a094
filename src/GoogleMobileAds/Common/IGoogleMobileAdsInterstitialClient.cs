using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Represents an InterstitialAd Google mobile ads client
	/// </summary>
	internal interface IGoogleMobileAdsInterstitialClient
	{
		/// <summary>
		/// Implements a CreateInterstitialAd method which create a new
		/// InterstitialAd with provided an AdUnitId.
		/// </summary>
		/// <param name="adUnitId">The Ad unit id.</param>
		void CreateInterstitialAd(string adUnitId);

		/// <summary>
		/// Implements a LoadAd method which loads a new interstitial ad
		/// by the ad request settings.
		/// </summary>
		/// <param name="request">An Ad request.</param>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Implements an IsLoaded method which indicates whether Interstitial ad had loaded.
		/// </summary>
		/// <returns><c>true</c> if interstitial ad is loaded, otherwise <c>false</c>.</returns>
		bool IsLoaded();

		/// <summary>
		/// Implements a ShowInterstitial method which shows an interstitial ad on top of UnityActivity layout.
		/// </summary>
		void ShowInterstitial();

		/// <summary>
		/// Implements a DestroyInterstitial method which destroy an interstitial ad.
		/// </summary>
		void DestroyInterstitial();
	}
}
