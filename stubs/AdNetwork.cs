// Stand-in for the phone ad SDK that ExampleScript and Example call: a plain stand-in, not a real
// network. Initialising succeeds, every ad loads, and every ad shown plays to its end; each
// answers through the callback it is given, at once.
using System;

namespace AdNetwork
{
    public static class AdSdk
    {
        public static void Init(Action<bool, string> onInit)
        {
            onInit(true, "initialised");
        }

        public static void LoadRewardAd(string placement, Action<string, string> onLoaded, Action<string, string> onFailed)
        {
            onLoaded(placement, "loaded");
        }

        public static void ShowInterstitial(Action onClosed)
        {
            onClosed();
        }

        /// <summary>onFinished is told whether the ad played to its end (and so earns its reward).</summary>
        public static void ShowRewardAd(Action<bool> onFinished)
        {
            onFinished(true);
        }
    }
}
