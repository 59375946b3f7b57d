/*
 * Names the three ad kinds a unit can be registered for.
 */
namespace FenvaZo
{
    enum AdUnitType
    {
        Banner,
        Interstitial,
        RewardedVideo
    }
}
