// Stand-in for the ad plug-ins (Google Mobile Ads, nend, AppliPromotion) and the Android display metrics
// plug-in: each prints what it was asked to show or hide; none fetches an ad.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView : GoogleMobileAds.Common.IGoogleMobileAdsBannerClient {
		// Banners shown and not yet hidden or destroyed, of all the views: what the player sees.
		public static int on_screen;
		AdPosition position;
		string unit_id;
		bool shown;
		public BannerView(string unit_id, AdSize size, AdPosition position) { CreateBannerView(unit_id, size, position); }
		public void CreateBannerView(string unit_id, AdSize size, AdPosition position) { this.unit_id = unit_id; this.position = position; }
		public void LoadAd(AdRequest request) { ShowBannerView(); }
		public void Hide() { HideBannerView(); }
		public void Destroy() { DestroyBannerView(); }
		public void ShowBannerView() {
			if (!shown) on_screen++;
			shown = true;
			Console.WriteLine("[ad] AdMob banner shown at the " + position + " (unit " + unit_id + "), " + on_screen + " on screen");
		}
		public void HideBannerView() {
			if (shown) on_screen--;
			shown = false;
			Console.WriteLine("[ad] AdMob banner hidden, " + on_screen + " on screen");
		}
		public void DestroyBannerView() { HideBannerView(); }
	}

	// Nobody closes it here: the stand-in raises AdClosed right after showing, as a player closing it would.
	public class InterstitialAd : GoogleMobileAds.Common.IGoogleMobileAdsInterstitialClient, GoogleMobileAds.Common.IAdListener {
		bool loaded;
		string unit_id;
		public event EventHandler<EventArgs> AdClosed;
		public InterstitialAd(string unit_id) { CreateInterstitialAd(unit_id); }
		public void CreateInterstitialAd(string unit_id) { this.unit_id = unit_id; }
		public void LoadAd(AdRequest request) { FireAdLoaded(); }
		public bool IsLoaded() { return loaded; }
		public void Show() { ShowInterstitial(); }
		public void ShowInterstitial() { FireAdOpened(); FireAdClosed(); }
		public void Destroy() { DestroyInterstitial(); }
		public void DestroyInterstitial() { loaded = false; Console.WriteLine("[ad] AdMob interstitial destroyed"); }
		public void FireAdLoaded() { loaded = true; Console.WriteLine("[ad] AdMob interstitial loaded (unit " + unit_id + ")"); }
		public void FireAdFailedToLoad(string message) { loaded = false; }
		public void FireAdOpened() { loaded = false; Console.WriteLine("[ad] AdMob interstitial shown"); }
		public void FireAdClosing() { }
		public void FireAdClosed() { if (AdClosed != null) AdClosed(this, EventArgs.Empty); }
		public void FireAdLeftApplication() { }
	}
}

public class NendAdBanner : MonoBehaviour {
	public void Show() { print("[ad] nend banner shown"); }
	public void Hide() { print("[ad] nend banner hidden"); }
}

public class NendAdIcon : MonoBehaviour {
	public void Show() { print("[ad] nend icon shown"); }
	public void Hide() { print("[ad] nend icon hidden"); }
}

public class APUnityPluginSetting {
	public const string iOSAppkey = "iOSAppkey";
	public const string AndroidAppKey = "AndroidAppKey";
	public const string onStatusArea = "onStatusArea";
	public const string orientation = "orientation";
	public const string isClose = "isClose";
	public System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();
	public void setParam(string key, object value) { values[key] = value; }
}

public static class APUnityPlugin {
	public static void ShowAppliPromotionWall(APUnityPluginSetting setting) {
		Console.WriteLine("[ad] AppliPromotion wall shown (" + setting.values[APUnityPluginSetting.orientation] + ")");
	}
}

public static class DisplayMetricsAndroid {
	// Pixels per density-independent pixel: a 320-dp-wide phone.
	public static float Density { get { return Screen.width / 320f; } }
}
