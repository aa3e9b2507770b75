// Stand-in for the Google Mobile Ads Unity plugin: the two types that src/GoogleMobileAds/Common
// names, as types only. No ads are requested or shown.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }
}
