// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is fetched or shown. Show tells every
// listener that the ad started and how it ended: Finished when the viewer watches to the end, Skipped
// when the host set viewerSkips, and an error with Failed before Initialize.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    public static class Advertisement
    {
        static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();

        public static bool isInitialized { get; private set; }

        /// <summary>Set by the host: the viewer skips the ads shown from now on.</summary>
        public static bool viewerSkips;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static void AddListener(IUnityAdsListener listener) => listeners.Add(listener);

        public static void RemoveListener(IUnityAdsListener listener) => listeners.Remove(listener);

        public static void Show() => Show(null);

        public static void Show(string placementId)
        {
            foreach (IUnityAdsListener listener in listeners.ToArray())
            {
                if (!isInitialized)
                {
                    listener.OnUnityAdsDidError("Unity Ads is not initialized");
                    listener.OnUnityAdsDidFinish(placementId, ShowResult.Failed);
                    continue;
                }
                listener.OnUnityAdsDidStart(placementId);
                listener.OnUnityAdsDidFinish(placementId, viewerSkips ? ShowResult.Skipped : ShowResult.Finished);
            }
        }
    }
}
