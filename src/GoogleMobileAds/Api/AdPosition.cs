/*
 * Names the two screen edges, top or bottom, where a banner can be placed.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
