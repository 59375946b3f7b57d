/*
 * Tests the VoodooAds facade by reading the captured console log. Before every test the
 * constructor redirects output, re-enables auto-fetch, reinitializes and registers one unit per
 * type. Each test therefore starts from the default conditions that Init reports in the log. The
 * callbacks run before the show call returns, so results can be asserted right after it.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace FenvaZo
{
    // VoodooAds holds static state, so all its tests stand in this one class and run one at a time.
    public class VoodooAdsTests
    {
        readonly StringWriter _log = new StringWriter();

        public VoodooAdsTests()
        {
            // Output is captured before Init, so Init's line about its conditions is in the log.
            Console.SetOut(_log);
            // AutoFetch is static, so a test that turns it off would leave it off for the tests
            // that follow.
            VoodooAds.AutoFetch = true;
            VoodooAds.Init();
            VoodooAds.SetAdUnit(AdUnitType.Banner, "banner");
            VoodooAds.SetAdUnit(AdUnitType.Interstitial, "interstitial");
            VoodooAds.SetAdUnit(AdUnitType.RewardedVideo, "rewarded-video");
        }

        int _interstitialCalls;

        // Shows an interstitial, checks that only its callback ran, once, and tells whether it was displayed.
        bool ShowInterstitial(bool force = false)
        {
            _interstitialCalls = 0;
            _log.GetStringBuilder().Clear();
            VoodooAds.ShowInterstitial(() => _interstitialCalls++, force);
            Assert.Equal(1, _interstitialCalls);
            // A held-back interstitial still runs its callback, so only this log line shows
            // whether it was displayed.
            return _log.ToString().Contains("MoPub showed the ad of unit interstitial.");
        }

        [Fact]
        public void SetAdUnitRegistersAUnitAndAnEmptyOneDisablesItsType()
        {
            Assert.True(VoodooAds.IsInterstitialAvailable());
            Assert.True(VoodooAds.IsRewardedVideoAvailable());

            VoodooAds.SetAdUnit(AdUnitType.Interstitial, "");
            VoodooAds.SetAdUnit(AdUnitType.RewardedVideo, null);
            Assert.False(VoodooAds.IsInterstitialAvailable());
            Assert.False(VoodooAds.IsRewardedVideoAvailable());
            // Even when forced, an interstitial with no unit is not shown, yet its callback still
            // runs once.
            Assert.False(ShowInterstitial(true));
            bool? rewarded = null;
            VoodooAds.ShowRewardedVideo(result => rewarded = result);
            // With no unit, the rewarded callback receives false instead of never running.
            Assert.False(rewarded);
        }

        [Fact]
        public void ShowRewardedVideoRewardsEachCallerOnce()
        {
            int firstCalls = 0;
            VoodooAds.ShowRewardedVideo(rewarded => { Assert.True(rewarded); firstCalls++; });
            bool secondRewarded = false;
            // Auto-fetch reloads the unit after each show, so the second video is ready and the
            // first callback does not run again.
            VoodooAds.ShowRewardedVideo(rewarded => secondRewarded = rewarded);
            Assert.Equal(1, firstCalls);
            Assert.True(secondRewarded);
            Assert.Contains("Analytics: rewarded video shown", _log.ToString());
        }

        [Fact]
        public void ShowBannerCallsBackAndHideBannerHidesIt()
        {
            bool displayed = false;
            VoodooAds.ShowBanner(() => displayed = true);
            VoodooAds.HideBanner();
            Assert.True(displayed);
            Assert.Contains("MoPub showed the banner of unit banner.", _log.ToString());
            Assert.Contains("MoPub hid the banner of unit banner.", _log.ToString());
        }

        [Fact]
        public void WithoutAutoFetchAShownRewardedVideoIsNotReloaded()
        {
            VoodooAds.AutoFetch = false;
            // Without auto-fetch, this show uses up the only loaded ad.
            VoodooAds.ShowRewardedVideo(null);
            bool? rewarded = null;
            VoodooAds.ShowRewardedVideo(result => rewarded = result);
            Assert.False(rewarded);
            Assert.Contains("Rewarded video ad is not loaded yet.", _log.ToString());
        }

        [Fact]
        public void InitSetsTheDefaultConditionsThatForceOverrides()
        {
            Assert.Contains("set to : 30s before the first interstitial, 30s OR 3 max games between two interstitial ads.", _log.ToString());
            // The default 30 s first delay holds back an immediate unforced show.
            Assert.False(ShowInterstitial());
            Assert.True(ShowInterstitial(true));
            Assert.Contains("Analytics: interstitial shown", _log.ToString());
        }

        [Fact]
        public void GamesPlayedAllowTheNextInterstitial()
        {
            // Trace: with no first delay the first show passes. One game is below 2 and an hour
            // has not passed, so the next show waits. The second game meets the limit.
            VoodooAds.SetInterstitialAdsDisplayConditions(0, 3600, 2);
            Assert.True(ShowInterstitial());
            Assert.False(ShowInterstitial());
            VoodooAds.OnGamePlayed();
            Assert.False(ShowInterstitial());
            VoodooAds.OnGamePlayed();
            Assert.True(ShowInterstitial());
        }

        [Fact]
        public void DelaysAllowTheFirstAndEachNextInterstitial()
        {
            VoodooAds.SetInterstitialAdsDisplayConditions(1, 1, 100);
            for (int i = 0; i < 2; i++)
            {
                Assert.False(ShowInterstitial());
                // Waiting 1100 ms clears the 1 s delay. The loop checks the first delay, then the
                // delay after a display.
                Thread.Sleep(1100);
                Assert.True(ShowInterstitial());
            }
        }

        [Fact]
        public void ARewardedVideoDelaysTheNextInterstitial()
        {
            VoodooAds.SetInterstitialAdsDisplayConditions(0, 3600, 5);
            // The video resets the clock and game count, so even with no first delay the
            // interstitial waits.
            VoodooAds.ShowRewardedVideo(null);
            Assert.False(ShowInterstitial());
        }
    }
}
