using System;

namespace UnityAds
{
    /// <summary>
    /// Base of the Unity Ads platforms; each event carries the placement id.
    /// </summary>
    public abstract class IUnityAds
    {
        public event Action<string> AdReady;
        public event Action<string> AdStarted;
        /// <summary>
        /// placement id, whether the ad was watched to the end
        /// </summary>
        public event Action<string, bool> AdFinished;
        public event Action<string> AdClicked;

        public abstract bool IsSupported { get; }
        public abstract void Initialize(string gameId, bool testMode);
        public abstract bool IsReady(string placementId);
        public abstract void ShowAd(string placementId);

        protected void RaiseAdReady(string placementId)
        {
            if (AdReady != null)
                AdReady(placementId);
        }

        protected void RaiseAdStarted(string placementId)
        {
            if (AdStarted != null)
                AdStarted(placementId);
        }

        protected void RaiseAdFinished(string placementId, bool completed)
        {
            if (AdFinished != null)
                AdFinished(placementId, completed);
        }

        protected void RaiseAdClicked(string placementId)
        {
            if (AdClicked != null)
                AdClicked(placementId);
        }
    }
}
