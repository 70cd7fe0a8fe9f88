// Stand-in for the Unity Ads service on Android (com.unity3d.ads.UnityAds) and for the game's Java
// listener over it: the ads play on the console and the viewer answers on standard input.
using System;

namespace UnityEngine.AndroidDevice
{
    public static class UnityAds
    {
        public static bool isSupported()
        {
            return true;
        }
    }

    public class CallbackData
    {
        public string @event;
        public string placement;
        public string finishState;
    }

    public class UnityAdsListner
    {
        static readonly string[] Placements = { "video", "rewardedVideo" };

        AndroidJavaRunnable callback;
        CallbackData callbackData;

        public void init(string gameId, bool testMode, AndroidJavaRunnable callback)
        {
            this.callback = callback;
            foreach (string placement in Placements)
                Report("AdsReady", placement, null);
        }

        public bool isReady(string placement)
        {
            return callback != null && Array.IndexOf(Placements, placement) >= 0;
        }

        /// <summary>
        /// The viewer answers s to skip (as does the end of input), c to click, anything else to watch to the end.
        /// </summary>
        public void show(string placement)
        {
            if (!isReady(placement))
            {
                Report("AdsError", placement, null);
                return;
            }
            Report("AdsStart", placement, null);
            Console.WriteLine("Ad {0}: watch (enter), s skip, c click", placement);
            string answer = Console.ReadLine() ?? "s";
            if (answer == "c")
                Report("AdsClick", placement, null);
            Report("AdsFinish", placement, answer == "s" ? "SKIPPED" : "COMPLETED");
        }

        public CallbackData getCallbackData()
        {
            return callbackData;
        }

        void Report(string ev, string placement, string finishState)
        {
            callbackData = new CallbackData { @event = ev, placement = placement, finishState = finishState };
            callback();
        }
    }
}
