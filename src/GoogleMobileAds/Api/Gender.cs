namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Key for gender targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unspecified gender.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female = 2
    }
}
