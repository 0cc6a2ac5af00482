// Stand-in for Unity Ads (namespace UnityEngine.Advertisements). The ad network is not here: each call
// writes what it would show to the log. Ads are supported, and ready once initialised; a rewarded
// video is watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported
        {
            get { return true; }
        }

        internal static void Reset()
        {
            initialized = false;
        }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("Unity Ads: initialised with id " + gameId + ", test mode " + testMode);
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show()
        {
            Debug.Log("Unity Ads: ad shown");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: " + placementId + " shown");
            options.resultCallback(ShowResult.Finished);
        }
    }
}
