// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). Nothing is fetched or shown: an
// initialized placement is ready at once, and Show reports Finished, as an ad with nothing to show.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;
        /// <summary>The placements shown so far, in order.</summary>
        public static readonly List<string> Shown = new List<string>();
        public static event Action<string> AdShown;

        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady(string placementId) { return initialized; }
        public static void Show(string placementId, ShowOptions options)
        {
            Shown.Add(placementId);
            Debug.Log("Ad shown: " + placementId);
            AdShown?.Invoke(placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
