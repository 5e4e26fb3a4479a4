/*
 * Lists the kinds of native ad; CustomTemplate is the only one.
 */
namespace GoogleMobileAds.Api {
  public enum NativeAdType {
    CustomTemplate = 0
  }
}
