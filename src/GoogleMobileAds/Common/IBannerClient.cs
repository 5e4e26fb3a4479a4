/*
 * Banner control surface for a platform client: create the view at a size and position, load a
 * request, show, hide or destroy it, and raise load, failure and lifecycle events.
 */
using System;

namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  internal interface IBannerClient {
    event EventHandler<EventArgs> OnAdLoaded;
    event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
    event EventHandler<EventArgs> OnAdOpening;
    event EventHandler<EventArgs> OnAdClosed;
    event EventHandler<EventArgs> OnAdLeavingApplication;

    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
    void LoadAd(AdRequest request);
    void ShowBannerView();
    void HideBannerView();
    void DestroyBannerView();
  }
}
