/*
 * Implements IUnityAds on Android through JNI. IsSupported queries the static
 * com.unity3d.ads.UnityAds class, while Initialize creates a Java listener object that then serves
 * IsReady and ShowAd, so Initialize must run first. The listener calls back through a runnable
 * into NativeCallback, which reads the event record and queues the matching Raise call through the
 * supplied beginInvokeOnMainThread delegate.
 */
using UnityEngine;

namespace UnityAds
{
    public class UnityAdsAndroid : IUnityAds
    {
        static AndroidJavaClass unityAdsCls = new AndroidJavaClass("com.unity3d.ads.UnityAds");
        AndroidJavaObject androidListener;

        System.Action<System.Action> beginInvokeOnMainThread;

        public UnityAdsAndroid(System.Action<System.Action> beginInvokeOnMainThread)
        {
            if (null != beginInvokeOnMainThread)
                this.beginInvokeOnMainThread = beginInvokeOnMainThread;
        }

        public override bool IsSupported
        {
            get { return unityAdsCls.CallStatic<bool>("isSupported"); }
        }

        public override void Initialize(string gameId, bool testMode)
        {
            androidListener = new AndroidJavaObject("com.torralio.DeadAheadTactics.unityads.UnityAdsListner");
            // NativeCallback is wrapped as a runnable for the Java listener to invoke whenever it
            // has callback data ready.
            androidListener.Call("init", gameId, testMode, new AndroidJavaRunnable(NativeCallback));
        }

        public override bool IsReady(string placementId)
        {
            return androidListener.Call<bool>("isReady", placementId);
        }

        public override void ShowAd(string placementId)
        {
            androidListener.Call("show", placementId);
        }

        void NativeCallback()
        {
            // The event and placement are copied into locals before data is disposed at the end of
            // the using, so the queued lambdas only capture those strings.
            using (AndroidJavaObject data = androidListener.Call<AndroidJavaObject>("getCallbackData"))
            {
                string ev = data.Get<string>("event");
                string placement = data.Get<string>("placement");

                Debug.LogFormat("Callback event:{0} - {1}", ev, placement);
                switch (ev)
                {
                    case "AdsReady":
                        beginInvokeOnMainThread(() => RaiseAdReady(placement));
                        break;
                    case "AdsStart":
                        beginInvokeOnMainThread(() => RaiseAdStarted(placement));
                        break;
                    case "AdsFinish":
                        {
                            string finishState = data.Get<string>("finishState");
                            // The finish counts as completed only when finishState equals
                            // "COMPLETED"; any other value reports false.
                            beginInvokeOnMainThread(() => RaiseAdFinished(placement, finishState == "COMPLETED"));
                            break;
                        }
                    // Errors raise no event, and event names not listed here are ignored as well.
                    case "AdsError":
                        break;
                    case "AdsClick":
                        beginInvokeOnMainThread(() => RaiseAdClicked(placement));
                        break;
                }
            }
        }
    }
}
