namespace GoogleMobileAds.Common {
  using System.Collections.Generic;

  /// <summary>
  /// Keys passed to GetText, GetImageByteArray and PerformClick are expected to come from
  /// GetAvailableAssetNames. PerformClick and RecordImpression let a publisher-drawn view report
  /// clicks and impressions.
  /// </summary>
  internal interface ICustomNativeTemplateClient {
    // Retrieve the ID of the template this ad corresponds to.
    string GetTemplateId();

    // Get the requested image asset as a byte array. This byte array is assumed to be in the
    // same order as the provided Asset Names from {@link #getAvailableAssetNames}.
    byte[] GetImageByteArray(string key);

    // Get the available asset names. This is necessary as the publisher needs to know which asset
    // names are available to make the corresponding Get*() calls.
    List<string> GetAvailableAssetNames();

    // Retrieve the text of the asset corresponding to the requested key.
    string GetText(string key);

    // Perform a click to open the native URL associated with this ad. This method is to be called
    // when the publisher has provided their own mechanism to fire the click action.
    void PerformClick(string assetName);

    // Record an impression with Google Mobile Ads SDK.
    void RecordImpression();
  }
}
