/*
 * Wraps one interstitial unit: it requests an ad when built, reports readiness and shows it. When
 * the ad closes, the one-shot completion event fires and is cleared, and the unit is requested
 * again if auto-fetch is on.
 */
using System;

namespace FenvaZo
{
    class InterstitialAd
    {
        public event Action OnComplete;

        readonly string _adUnit;

        public InterstitialAd(string adUnit)
        {
            _adUnit = adUnit;
            MoPub.RequestAd(adUnit);
        }

        public bool IsLoaded
        {
            get { return MoPub.IsAdReady(_adUnit); }
        }

        public void Show()
        {
            // The close callback's reward flag is ignored for interstitials.
            MoPub.ShowAd(_adUnit, rewarded =>
            {
                // Each show's subscribers hear of this ad alone.
                Action onComplete = OnComplete;
                OnComplete = null;
                if (onComplete != null)
                    onComplete();

                if (VoodooAds.AutoFetch)
                    MoPub.RequestAd(_adUnit);
            });
        }

        public void Destroy()
        {
            MoPub.DestroyAd(_adUnit);
        }
    }
}
