/*
 * Initializes the ads layer and registers one unit for each ad type. It then allows interstitials
 * with no first delay, and afterwards after 60 s or 2 games. Finally it runs a banner, two
 * interstitials around one played game, a rewarded video, and hides the banner.
 */
using System;

namespace FenvaZo
{
    // The game's part: registers its ad units, then shows and hides them as a game would.
    static class Program
    {
        static void Main()
        {
            VoodooAds.Init();
            VoodooAds.SetAdUnit(AdUnitType.Banner, "example-banner");
            VoodooAds.SetAdUnit(AdUnitType.Interstitial, "example-interstitial");
            VoodooAds.SetAdUnit(AdUnitType.RewardedVideo, "example-rewarded-video");
            // Under these conditions, after one game and well under 60 s, the second interstitial
            // is held back.
            VoodooAds.SetInterstitialAdsDisplayConditions(0, 60, 2);

            VoodooAds.ShowBanner(() => Console.WriteLine("Game: banner displayed."));
            VoodooAds.ShowInterstitial(() => Console.WriteLine("Game: first interstitial done."));
            VoodooAds.OnGamePlayed();
            VoodooAds.ShowInterstitial(() => Console.WriteLine("Game: second interstitial done."));
            VoodooAds.ShowRewardedVideo(rewarded => Console.WriteLine("Game: rewarded video done, rewarded: " + rewarded));
            VoodooAds.HideBanner();
        }
    }
}
