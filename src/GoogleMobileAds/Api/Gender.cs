/*
 * Three gender values, with Unknown numbered zero so it is the default.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male,
        Female
    }
}
