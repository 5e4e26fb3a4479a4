namespace GoogleMobileAds.Api {
  /// <summary>
  /// Represents possible positions for the ad when it appears on the screen.
  /// </summary>
  public enum AdPosition {
    /// <summary>
    /// Values run 0 to 6 in declared order, and reordering shifts them.
    /// </summary>
    Top = 0,
    Bottom,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
    Center
  }
}
