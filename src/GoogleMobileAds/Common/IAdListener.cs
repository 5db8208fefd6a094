using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Represents an Ad listener which implements Android AdListener methods.
	/// It is implementing methods of the native SDKs listener methods to 
	/// trigger Unity Banner and Interstitial ad events.
	/// </summary>
	internal interface IAdListener
	{
		/// <summary>
		/// Fires an AdLoaded event.
		/// </summary>
		void FireAdLoaded();

		/// <summary>
		/// Fires an AdFailedToLoad event with an error reason message.
		/// </summary>
		/// <param name="message">Error reason message.</param>
		void FireAdFailedToLoad(string message);

		/// <summary>
		/// Fires an AdOpened event.
		/// </summary>
		void FireAdOpened();

		/// <summary>
		/// Fires an AdClosing event.
		/// </summary>
		void FireAdClosing();

		/// <summary>
		/// Fires an AdClosed event.
		/// </summary>
		void FireAdClosed();

		/// <summary>
		/// Fires an AdLeftApplication event.
		/// </summary>
		void FireAdLeftApplication();
	}
}
