/*
 * Sends banner, icon and full-screen ad calls to one of two ad setups, chosen by one repeated
 * test. When is_test is false, the device's system language decides; when it is true, the
 * is_japanese field decides. The Japanese branch uses the assigned NendAdBanner and NendAdIcon
 * components and APUnityPlugin's wall. The other branch uses GoogleMobileAds banners and
 * interstitials, with unit ids picked per platform. Start preloads an interstitial only in the
 * non-Japanese branch, then shows a banner, and every closed interstitial is replaced by a freshly
 * loaded one.
 */
using UnityEngine;

public class ad_controller : MonoBehaviour {
	public NendAdBanner nendadbanner;
	public NendAdIcon nendadicon;
	
	public bool is_test;
	public bool is_japanese;
	private GoogleMobileAds.Api.BannerView bannerView_g;
	private GoogleMobileAds.Api.InterstitialAd interstitial_g;
	public string iOS_key_admob_banner = "YOUR_IOS_ADMOB_BANNER_UNIT_ID";
	public string iOS_key_admob_intersitial = "YOUR_IOS_ADMOB_INTERSTITIAL_UNIT_ID";
	public string Android_key_admob_banner = "YOUR_ANDROID_ADMOB_BANNER_UNIT_ID";
	public string Android_key_admob_intersitial = "YOUR_ANDROID_ADMOB_INTERSTITIAL_UNIT_ID";
	public string iOS_key_applipromotion = "YOUR_IOS_APPLIPROMOTION_KEY";
	public string Android_key_applipromotion = "YOUR_ANDROID_APPLIPROMOTION_KEY";
	
	void Start () {
		print("density:"+DisplayMetricsAndroid.Density);
		// The Japanese branch is left empty because the wall is built on demand in
		// show_applipromotion, while the Google interstitial must finish loading before show_wall
		// can display it.
		if((!is_test && Application.systemLanguage == SystemLanguage.Japanese) || (is_test && is_japanese)){
		}else{
			load_intersititial_google();
		}
		show_banner();
	}
	
	void Update () {
	
	}
	
	public void show_banner(){
		if((!is_test && Application.systemLanguage == SystemLanguage.Japanese) || (is_test && is_japanese)){
			nendadbanner.Show();
		}else{
			show_banner_google();
		}
	}
	public void hide_banner(){
		if((!is_test && Application.systemLanguage == SystemLanguage.Japanese) || (is_test && is_japanese)){
				nendadbanner.Hide();
		}else{
			hide_banner_google();
		}
	}
	
	/// <summary>
	/// Only the Japanese branch has an icon, so in the other branch this call does nothing.
	/// </summary>
	public void show_icon(){
		if((!is_test && Application.systemLanguage == SystemLanguage.Japanese) || (is_test && is_japanese)){
			nendadicon.Show();
		}else{
		}
	}
	public void hide_icon(){
		if((!is_test && Application.systemLanguage == SystemLanguage.Japanese) || (is_test && is_japanese)){
			nendadicon.Hide();
		}else{
		}
	}
	
	public void show_wall(){
		if((!is_test && Application.systemLanguage == SystemLanguage.Japanese) || (is_test && is_japanese)){
			show_applipromotion();
		}else{
			show_intersititial_google();
		}
	}
	
	public void show_banner_google(){
		string unit_id;
		// Any platform other than the iPhone player, including the editor, gets the Android unit
		// id.
		unit_id = Application.platform == RuntimePlatform.IPhonePlayer ? iOS_key_admob_banner : Android_key_admob_banner;
		
		// Every call destroys the previous BannerView before building a new one, so
		// hide_banner_google reaches the one on screen.
		if (this.bannerView_g != null) {
			this.bannerView_g.Destroy();
		}
		this.bannerView_g = new GoogleMobileAds.Api.BannerView(unit_id, GoogleMobileAds.Api.AdSize.Banner, GoogleMobileAds.Api.AdPosition.Bottom);
		
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		bannerView_g.LoadAd(request);
	}
	public void hide_banner_google(){
		if (this.bannerView_g != null) {
			this.bannerView_g.Hide();
		}
	}
	
	public void load_intersititial_google(){
		string unit_id;
		unit_id = Application.platform == RuntimePlatform.IPhonePlayer ? iOS_key_admob_intersitial : Android_key_admob_intersitial;
		
		this.interstitial_g = new GoogleMobileAds.Api.InterstitialAd(unit_id);
		// The close handler is attached to each new instance, so the destroy-and-reload chain goes
		// on after every close.
		this.interstitial_g.AdClosed+=HandleInterstitialClosed;
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		this.interstitial_g.LoadAd(request);
	}
	
	/// <summary>
	/// Replaces interstitial_g with a newly requested ad, so a later show_wall has one to show once
	/// it loads.
	/// </summary>
	public void HandleInterstitialClosed(System.Object sender, System.EventArgs args){
		this.interstitial_g.Destroy();
		load_intersititial_google();
	}
	public void show_intersititial_google(){
		// If no interstitial was created or it has not finished loading, the request is dropped
		// and is not retried.
		if (this.interstitial_g != null && this.interstitial_g.IsLoaded()) {
			this.interstitial_g.Show();
		}
	}
	
	public void show_applipromotion(){
		// A new settings object is built on each call and carries both platform keys, portrait
		// orientation, and the status-area and close flags.
		APUnityPluginSetting data = new APUnityPluginSetting();
		data.setParam (APUnityPluginSetting.iOSAppkey, iOS_key_applipromotion );
		data.setParam (APUnityPluginSetting.onStatusArea, true);
		data.setParam (APUnityPluginSetting.orientation, "UIInterfaceOrientationPortrait");
		data.setParam (APUnityPluginSetting.isClose, true);
		data.setParam (APUnityPluginSetting.AndroidAppKey, Android_key_applipromotion );
		APUnityPlugin.ShowAppliPromotionWall (data);  
	}
}
