namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    using System;

    // Store events that will fire after ad successfully loaded or fails to load. Define the
    // methods that will be used to call into NativeExpressAdView.
    internal interface INativeExpressAdClient
    {
        // Events raised after the platform's ad is successfully loaded or fails to load.
        event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// Only the failure event carries details, through AdFailedToLoadEventArgs. The others use
        /// plain EventArgs.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Method calling into native NativeExpress code through NativeExpressAdClient.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
        /// <summary>
        /// Acts on the view set up by CreateNativeExpressAdView, with its ad unit, size and
        /// position.
        /// </summary>
        void LoadAd(AdRequest request);
        void ShowNativeExpressAdView();
        void HideNativeExpressAdView();
        void DestroyNativeExpressAdView();
    }
}
