// Stand-ins for the two ad services (Unity Ads and the AdMob demo script): no ad network is reached
// here, so no ad is ever ready and an ask is only printed.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized;

        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }

        public static bool IsReady() => false;

        public static void Show() { MonoBehaviour.print("Unity ad shown"); }
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() { print("AdMob interstitial asked for"); }
}
