/*
 * Shows AdMob banners at the top and bottom of the screen and one interstitial ad. Each ad object
 * is kept in a static field, so every instance and every static caller shares the same banners and
 * interstitial. Start requests the interstitial and creates the top banner. Later show calls reuse
 * an existing banner and only call Show, and the hide calls only hide it. The interstitial is
 * destroyed and cleared after it is shown, so only another Start requests a new one.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {

	public string gameId;
	public bool enableTestMode = true;
	static BannerView bannerView_up = null;
	static BannerView bannerView_down;
	static InterstitialAd interstitial;
	// Use this for initialization
	void Start () {
		admob_RequestInterstitial();
		admob_showAds_up();
	}

	public static void admob_showAds_up(){
		string id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		if (bannerView_up == null){
			// Scales the standard banner by the screen's pixel width over 750 and its pixel height
			// over 1334, so on a 1500x2668 screen both factors are 2 and the banner is twice the
			// base size.
			AdSize size = new AdSize((int)(AdSize.Banner.Width * (UnityEngine.Camera.main.pixelWidth/750f)), (int)(AdSize.Banner.Height * (UnityEngine.Camera.main.pixelHeight/1334f)));
			bannerView_up = new BannerView(id,size, AdPosition.Top);
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			bannerView_up.LoadAd(request); 
		} else {
			bannerView_up.Show();
		}
	}
	public static void admob_showAds_down(){
		string id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		
		if (bannerView_down == null){
			bannerView_down = new BannerView(id,AdSize.Banner, AdPosition.Bottom);
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			bannerView_down.LoadAd(request); 
		} else {
			bannerView_down.Show();
		}
	}
	public static void admob_hideAds_up(){
		if (bannerView_up != null) bannerView_up.Hide();
	}
	public static void admob_hideAds_down(){
		if (bannerView_down != null) bannerView_down.Hide();
	}
	private void admob_RequestInterstitial(){
		if (interstitial == null){
			string id = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
			interstitial = new InterstitialAd(id);
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			interstitial.LoadAd(request);
		}
	}
	public void admob_showInterstitialAds(){
		if (interstitial == null)
			return;
		// When the ad is not ready yet, this retries every half second through Invoke by method
		// name, so a rename must also change the string.
		if( interstitial.IsLoaded() ){ 
			interstitial.Show();
			interstitial.Destroy();
			interstitial = null;
		}else{
			Invoke("admob_showInterstitialAds", 0.5f);
		}
	}
	/// <summary>
	/// Only hides the top banner; the static object survives, so the next admob_showAds_up just
	/// calls Show on it.
	/// </summary>
	void OnDestroy(){
		admob_hideAds_up(); 
	}
}
