using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Represents a BannerView Google mobile ads client
	/// </summary>
	internal interface IGoogleMobileAdsBannerClient
	{
		/// <summary>
		/// Implements a CreateBannerView method which create a new if needed 
		/// BannerView object with provided an AdUnitId, AdSize and BannerPosition.
		/// </summary>
		/// <param name="adUnitId">The Ad unit id.</param>
		/// <param name="adSize">Specifies the AdSize type.</param>
		/// <param name="position">Determines the BannerView position on screen.</param>
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		/// <summary>
		/// Implements a LoadAd method which loads a new banner ad by an AdRequest
		/// on a current banner view.
		/// </summary>
		/// <param name="request">A banner ad request.</param>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Implements a ShowBannerView method which show a banner ad on the top of the Unity UI.
		/// </summary>
		void ShowBannerView();

		/// <summary>
		/// Implements a HideBannerView method which hide a banner ad if it exists.
		/// </summary>
		void HideBannerView();

		/// <summary>
		/// Implements a DestroyBannerView method which destroy any existing banner ad.
		/// </summary>
		void DestroyBannerView();
	}
}
