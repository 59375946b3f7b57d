/*
 * Wraps one banner unit: it requests an ad when built, then shows, hides or releases it. Show only
 * acts once the unit reports ready, and then fires and clears its one-shot shown event.
 */
using System;

namespace FenvaZo
{
    class BannerAd
    {
        public event Action OnAdShown;

        readonly string _adUnit;

        public BannerAd(string adUnit)
        {
            _adUnit = adUnit;
            MoPub.RequestAd(adUnit);
        }

        public void Show()
        {
            // If the unit is not ready, subscribers stay attached for a later Show.
            if (!MoPub.IsAdReady(_adUnit))
                return;

            MoPub.ShowBanner(_adUnit, true);
            // Each show's subscribers hear of this display alone.
            Action onAdShown = OnAdShown;
            OnAdShown = null;
            if (onAdShown != null)
                onAdShown();
        }

        public void Hide()
        {
            MoPub.ShowBanner(_adUnit, false);
        }

        public void Destroy()
        {
            MoPub.DestroyAd(_adUnit);
        }
    }
}
