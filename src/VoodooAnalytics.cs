/*
 * Counts interstitial and rewarded-video displays for the process lifetime and logs each running
 * total. For example, a second OnFsShown call logs 2.
 */
using UnityEngine;

namespace FenvaZo
{
    static class VoodooAnalytics
    {
        static int _fsShown;
        static int _rvShown;

        public static void OnFsShown()
        {
            _fsShown++;
            Debug.Log("Analytics: interstitial shown, " + _fsShown + " this session.");
        }

        public static void OnRvShown()
        {
            _rvShown++;
            Debug.Log("Analytics: rewarded video shown, " + _rvShown + " this session.");
        }
    }
}
