namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Cateogrizes Gender.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Being 0, a default Gender value is Unknown.
		/// </summary>
		Unknown = 0,	// Default
		Male = 1,
		Female = 2
	};
}
