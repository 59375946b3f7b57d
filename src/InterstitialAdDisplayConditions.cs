/*
 * Decides from elapsed time and games played whether an interstitial may show. Before any display,
 * only the first-ad delay counts, measured from construction. After a display, enough seconds or
 * enough games since it are each sufficient. GamePlayed adds to the game count.
 * InterstitialDisplayed resets the clock and the count, and so does RewardedVideoDisplayed, so a
 * rewarded video postpones the next interstitial exactly as an interstitial would.
 */
using System;

namespace FenvaZo
{
    class InterstitialAdDisplayConditions
    {
        readonly int _delayInSecondsBeforeFirstInterstitialAd;
        readonly int _delayInSecondsBetweenInterstitialAds;
        readonly int _maxGamesBetweenInterstitialAds;

        // Until an ad is displayed, the delay runs from the creation of these conditions.
        DateTime _lastAdTime = DateTime.UtcNow;
        bool _adDisplayed;
        int _gamesSinceLastAd;

        /// <summary>
        /// Defaults: 30 s before the first ad, then 30 s or 3 games.
        /// </summary>
        public InterstitialAdDisplayConditions() : this(30, 30, 3)
        {
        }

        public InterstitialAdDisplayConditions(int delayInSecondsBeforeFirstInterstitialAd, int delayInSecondsBetweenInterstitialAds, int maxGamesBetweenInterstitialAds)
        {
            _delayInSecondsBeforeFirstInterstitialAd = delayInSecondsBeforeFirstInterstitialAd;
            _delayInSecondsBetweenInterstitialAds = delayInSecondsBetweenInterstitialAds;
            _maxGamesBetweenInterstitialAds = maxGamesBetweenInterstitialAds;
        }

        public bool AreConditionsMet()
        {
            double secondsSinceLastAd = (DateTime.UtcNow - _lastAdTime).TotalSeconds;
            if (!_adDisplayed)
                return secondsSinceLastAd >= _delayInSecondsBeforeFirstInterstitialAd;

            // Example with (0, 60, 2): 10 s and one game after a display gives false. A second
            // game makes it true.
            return secondsSinceLastAd >= _delayInSecondsBetweenInterstitialAds || _gamesSinceLastAd >= _maxGamesBetweenInterstitialAds;
        }

        public void GamePlayed()
        {
            _gamesSinceLastAd++;
        }

        public void InterstitialDisplayed()
        {
            _adDisplayed = true;
            _lastAdTime = DateTime.UtcNow;
            _gamesSinceLastAd = 0;
        }

        public void RewardedVideoDisplayed(bool rewarded)
        {
            InterstitialDisplayed();
        }

        public override string ToString()
        {
            return _delayInSecondsBeforeFirstInterstitialAd + "s before the first interstitial, " + _delayInSecondsBetweenInterstitialAds + "s OR " + _maxGamesBetweenInterstitialAds + " max games between two interstitial ads.";
        }
    }
}
