/*
 * Wraps one rewarded-video unit: it requests an ad when built, reports readiness and shows it. On
 * close, the one-shot completion event receives the reward flag and is then cleared. The unit is
 * requested again if auto-fetch is on.
 */
using System;

namespace FenvaZo
{
    class RewardedVideoAd
    {
        public event Action<bool> OnComplete;

        readonly string _adUnit;

        public RewardedVideoAd(string adUnit)
        {
            _adUnit = adUnit;
            MoPub.RequestAd(adUnit);
        }

        public bool IsLoaded()
        {
            return MoPub.IsAdReady(_adUnit);
        }

        public void Show()
        {
            MoPub.ShowAd(_adUnit, rewarded =>
            {
                // Each show's subscribers hear of this ad alone, so no earlier caller is paid again.
                Action<bool> onComplete = OnComplete;
                OnComplete = null;
                if (onComplete != null)
                    onComplete(rewarded);

                // Without this request, the unit reads not ready after a show, as the
                // no-auto-fetch test expects.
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
