/*
 * Declares the gender values; Unknown comes first, so it is the default.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender {Unknown, Male, Female}
}
