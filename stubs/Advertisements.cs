// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or shown; once
// initialised an ad is ready, and showing it reports it watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized;

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Debug.Log("Advertisement.Initialize " + gameId);
        }

        public static bool IsReady(string placementId) { return isInitialized; }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement.Show " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
