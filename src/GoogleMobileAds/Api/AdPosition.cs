namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Specifies the screen location of a BannerView.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// The top center of the screen.
		/// </summary>
		Top,
		
		/// <summary>
		/// The bottom center of the screen.
		/// </summary>
		Bottom
	};
}
