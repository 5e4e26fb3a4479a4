namespace GoogleMobileAds.Api {
  /// <summary>
  /// Represents the results of an in-app purchase.
  /// </summary>
  public enum PurchaseResolutionType {
    /// <summary>
    /// Failure is 0, so an unset resolution reads as failure.
    /// </summary>
    Failure = 0,
    Success,
    Cancelled,
    InvalidProduct
  }

  /// <summary>
  /// This represents the results of an in-app purchase.
  /// </summary>
  public interface IInAppPurchaseResult {
    /// <summary>
    /// Identifies the purchased item for the processor that receives this result.
    /// </summary>
    string ProductId { get; }
    void FinishPurchase();
  }

  /// <summary>
  /// This object processes an in-app purchase where the buy attempt is initiated by Google.
  /// </summary>
  public interface IDefaultInAppPurchaseProcessor {
    /// <summary>
    /// Returns true when an in-app purchase has valid product identifier. If true,
    /// the purchase will be displayed to the user and then the processing of the purchase can
    /// happen.
    /// </summary>
    bool IsValidPurchase(string sku);

    /// <summary>
    /// The key used for authentication during the processing of the in-app purchase.
    /// This key only applies for Android.
    /// </summary>
    string AndroidPublicKey{ get; }

    /// <summary>
    /// Once a purchase is complete, this is called. Once the in-app purchase has been processed
    /// that it is completed, FinishPurchase must be called.
    /// </summary>
    void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
  }

  /// <summary>
  /// This object processes an in-app purchase where the buy attempt is initiated by the publisher
  /// within the app. In this scenario, Google does not need to show any user interface.
  /// </summary>
  public interface ICustomInAppPurchase {
    string ProductId { get; }
    /// <summary>
    /// Reports the outcome of a publisher-started purchase as one PurchaseResolutionType value.
    /// </summary>
    void RecordResolution(PurchaseResolutionType resolution);
  }

  /// <summary>
  /// This object processes an in-app purchase where the buy attempt is initiated by the publisher
  /// within the app. In this scenario, Google does not need to show the user interface.
  /// </summary>
  /// <example>
  /// Each <see cref="ICustomInAppPurchaseProcessor"/> object handles one purchase.
  /// Once the processing has been completed for a purchase it cannot be used again.
  /// </example>
  public interface ICustomInAppPurchaseProcessor {
    /// <summary>
    /// Called with the purchase to handle, whose ProductId names the item and whose
    /// RecordResolution reports the outcome.
    /// </summary>
    void ProcessInAppPurchase(ICustomInAppPurchase purchase);
  }
}
