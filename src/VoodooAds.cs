/*
 * A static front for banner, interstitial and rewarded video ads. Init builds default interstitial
 * display conditions and starts MoPub and AdZoneInit. SetAdUnit then creates or replaces the ad
 * object for each ad type. The Show methods check that an ad exists and is loaded, subscribe the
 * callbacks to its completion event, report to VoodooAnalytics and show it. A single
 * display-conditions object hears about both interstitial and rewarded completions and counts
 * games through OnGamePlayed. Call Init before OnGamePlayed or before showing a loaded
 * interstitial or rewarded video, because those paths use the conditions object without a null
 * check.
 */
using System;
using UnityEngine;

namespace FenvaZo
{
    static class VoodooAds
    {
        public static bool AutoFetch = true;

        static BannerAd _bannerAd;
        static InterstitialAd _interstitialAd;
        static RewardedVideoAd _rewardedVideoAd;
        /// <summary>
        /// Gates interstitials by time and games played. Init and
        /// SetInterstitialAdsDisplayConditions each replace it with a new instance, and the old one
        /// is no longer consulted.
        /// </summary>
        static InterstitialAdDisplayConditions _interstitialAdDisplayConditions;


        public static void Init()
        {
            Debug.Log("Initializing Ads ...");
            _interstitialAdDisplayConditions = new InterstitialAdDisplayConditions();
            Debug.Log("Interstitial ads display conditions set to : " + _interstitialAdDisplayConditions);

            Debug.Log("Initializing Mopub and ad networks ...");
            MoPubWrapper.InitializeMoPubManager();

            AdZoneInit.Initialize();
        }

        /// <summary>
        /// Any value other than Banner or Interstitial goes to the rewarded video slot. A null or
        /// empty adUnit only clears the slot.
        /// </summary>
        public static void SetAdUnit(AdUnitType adUnitType, string adUnit)
        {
            switch (adUnitType)
            {
                case AdUnitType.Banner:
                    UpdateBannerAdUnit(adUnit);
                    break;
                case AdUnitType.Interstitial:
                    UpdateInterstitialAdUnit(adUnit);
                    break;
                default:
                    UpdateRewardedVideoAdUnit(adUnit);
                    break;
            }
        }

        /// <summary>
        /// The log shows the two limits as alternatives: waiting the delay between ads or reaching
        /// the max game count.
        /// </summary>
        public static void SetInterstitialAdsDisplayConditions(int delayInSecondsBeforeFirstInterstitialAd, int delayInSecondsBetweenInterstitialAds, int maxGamesBetweenInterstitialAds)
        {
            Debug.Log("Setting interstitial ad display conditions to : " + delayInSecondsBeforeFirstInterstitialAd + "s before the first interstitial, " + delayInSecondsBetweenInterstitialAds + "s OR " + maxGamesBetweenInterstitialAds + " max games between two interstitial ads.");
            _interstitialAdDisplayConditions = new InterstitialAdDisplayConditions(delayInSecondsBeforeFirstInterstitialAd, delayInSecondsBetweenInterstitialAds, maxGamesBetweenInterstitialAds);
        }

        public static void ShowBanner(Action onBannerDisplayed)
        {
            // With no banner unit set, onBannerDisplayed is never called.
            if (_bannerAd == null)
                return;

            Debug.Log("Showing banner ...");
            // The banner drops this subscriber once it has raised OnAdShown.
            _bannerAd.OnAdShown += onBannerDisplayed;
            _bannerAd.Show();
        }

        public static void HideBanner()
        {
            if (_bannerAd == null)
                return;

            Debug.Log("Hiding banner ...");
            _bannerAd.Hide();
        }

        internal static bool IsInterstitialAvailable()
        {
            return (_interstitialAd != null && _interstitialAd.IsLoaded);
        }

        public static void ShowInterstitial(Action onComplete, bool force = false)
        {
            if (_interstitialAd == null)
            {
                Debug.Log("No registered interstitial ad unit.");
            }
            else if (!_interstitialAd.IsLoaded)
            {
                Debug.Log("Interstitial ad is not loaded yet.");
            }
            else if (!_interstitialAdDisplayConditions.AreConditionsMet() && !force)
            {
                Debug.Log("Interstitial ad display conditions not met.");
            }
            else
            {
                Debug.Log("Displaying an interstitial ad ...");
                // The display conditions are subscribed before the caller's callback, so they hear
                // about the completed ad first. The ad drops both once it has raised OnComplete.
                _interstitialAd.OnComplete += _interstitialAdDisplayConditions.InterstitialDisplayed;

                if (onComplete != null)
                    _interstitialAd.OnComplete += onComplete;

                VoodooAnalytics.OnFsShown();
                _interstitialAd.Show();
                return;
            }

            // We ensure onComplete is always triggered when the display failed.
            if (onComplete != null)
                onComplete();
        }

        /// <summary>
        /// On this type IsLoaded is a method, while InterstitialAd exposes it as a property.
        /// </summary>
        public static bool IsRewardedVideoAvailable()
        {
            return (_rewardedVideoAd != null && _rewardedVideoAd.IsLoaded());
        }

        /// <summary>
        /// onComplete gets false right away when no ad can be shown. Otherwise it gets whatever
        /// value the ad raises on completion.
        /// </summary>
        public static void ShowRewardedVideo(Action<bool> onComplete)
        {
            if (_rewardedVideoAd == null)
            {
                Debug.Log("No registered rewarded video ad unit.");
            }
            else if (!_rewardedVideoAd.IsLoaded())
            {
                Debug.Log("Rewarded video ad is not loaded yet.");
            }
            else
            {
                Debug.Log("Displaying a rewarded video ad ...");
                // Rewarded completions are also passed to the interstitial conditions through
                // RewardedVideoDisplayed.
                _rewardedVideoAd.OnComplete += _interstitialAdDisplayConditions.RewardedVideoDisplayed;

                if (onComplete != null)
                    _rewardedVideoAd.OnComplete += onComplete;

                VoodooAnalytics.OnRvShown();
                _rewardedVideoAd.Show();

                return;
            }

            // We ensure onComplete is always triggered when the display failed.
            if (onComplete != null)
                onComplete(false);
        }

        /// <summary>
        /// Adds a played game to the count checked against maxGamesBetweenInterstitialAds.
        /// </summary>
        public static void OnGamePlayed()
        {
            _interstitialAdDisplayConditions.GamePlayed();
        }

        /// <summary>
        /// The old banner is destroyed before any replacement is made, so an empty unit leaves no
        /// banner at all. ShowBanner and HideBanner then return without doing anything.
        /// </summary>
        static void UpdateBannerAdUnit(string adUnit)
        {
            if (_bannerAd != null)
            {
                _bannerAd.Destroy();
                _bannerAd = null;
            }

            if (string.IsNullOrEmpty(adUnit))
            {
                Debug.Log("Banner ad unit is empty, no banners will be fetched or displayed.");
                return;
            }

            _bannerAd = new BannerAd(adUnit);
        }

        /// <summary>
        /// Same replace-then-create order as banners. A null slot makes ShowInterstitial fail at
        /// once and IsInterstitialAvailable return false.
        /// </summary>
        static void UpdateInterstitialAdUnit(string adUnit)
        {
            if (_interstitialAd != null)
            {
                _interstitialAd.Destroy();
                _interstitialAd = null;
            }

            if (string.IsNullOrEmpty(adUnit))
            {
                Debug.Log("Interstitial ad unit is empty, no interstitial ad will be fetched or displayed.");
                return;
            }

            _interstitialAd = new InterstitialAd(adUnit);
        }

        /// <summary>
        /// A cleared slot makes ShowRewardedVideo call onComplete(false) at once.
        /// </summary>
        static void UpdateRewardedVideoAdUnit(string adUnit)
        {
            if (_rewardedVideoAd != null)
            {
                _rewardedVideoAd.Destroy();
                _rewardedVideoAd = null;
            }

            if (string.IsNullOrEmpty(adUnit))
            {
                Debug.Log("Rewarded video ad unit is empty, no rewarded video ad will be fetched or displayed.");
                return;
            }

            _rewardedVideoAd = new RewardedVideoAd(adUnit);
        }
    }
}
