namespace GoogleMobileAds.Api {
  /// <summary>
  /// Represents gender for demographic targeting.
  /// </summary>
  public enum Gender {
    /// <summary>
    /// Unknown is 0, so an unset value carries no gender.
    /// </summary>
    Unknown = 0,
    Male,
    Female
  }
}
