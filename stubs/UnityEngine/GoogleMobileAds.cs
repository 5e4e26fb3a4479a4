// Stand-in for the Google Mobile Ads plugin types that src/GoogleMobileAds does not hold. Not the
// plugin's code and no ad service: each call prints what a person would see.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public int Width { get; private set; }
		public int Height { get; private set; }
		public AdSize(int width, int height) { Width = width; Height = height; }
		public static readonly AdSize Banner = new AdSize(320, 50);
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	// position is the AdPosition of src/GoogleMobileAds.
	public class BannerView
	{
		readonly string id;
		readonly AdSize size;
		readonly Enum position;
		public BannerView(string adUnitId, AdSize adSize, Enum position) { id = adUnitId; size = adSize; this.position = position; }
		public void LoadAd(AdRequest request) { Console.WriteLine("ad: banner " + id + " " + size.Width + "x" + size.Height + " " + position + " shown"); }
		public void Show() { Console.WriteLine("ad: banner " + id + " shown"); }
		public void Hide() { Console.WriteLine("ad: banner " + id + " hidden"); }
	}

	public class InterstitialAd
	{
		readonly string id;
		bool loaded;
		public InterstitialAd(string adUnitId) { id = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() { Console.WriteLine("ad: interstitial " + id + " shown"); }
		public void Destroy() { loaded = false; }
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
