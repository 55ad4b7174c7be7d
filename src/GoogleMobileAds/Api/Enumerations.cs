namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Prescribed position of a BannerView.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Values are explicit, so reordering members never changes them.
        /// </summary>
        Top = 0,
        Bottom = 1,
    };

    /// <summary>
    /// Prescribed gender of user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Numeric values are fixed explicitly; Unknown is 0, the default.
        /// </summary>
        Unknown = 0, Male = 1, Female = 2
    };
}
