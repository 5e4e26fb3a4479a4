namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  using System;

  // IAdLoaderClient is an interface that provides properties and methods to call into AdLoaders
  // in Google Mobile Ads SDKs for Android and iOS.
  internal interface IAdLoaderClient {
    /// <summary>
    /// LoadAd returns nothing, and success or failure arrives through these events.
    /// </summary>
    event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

    void LoadAd(AdRequest request);
  }
}
