// Stand-in for the AdMob plug-in (namespace admob). The ad network is not here: each call writes what
// it would show to the log. An interstitial is ready once loaded; showing it closes it at once
// (onAdClosed) and it is no longer ready.
using UnityEngine;

namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public enum AdSize
    {
        SmartBanner
    }

    public enum AdPosition
    {
        TOP_CENTER,
        BOTTOM_CENTER
    }

    public static class AdmobEvent
    {
        public const string onAdClosed = "onAdClosed";
        public const string onAdFailedToLoad = "onAdFailedToLoad";
    }

    public class Admob
    {
        static Admob instance;
        public AdmobEventHandler bannerEventHandler;
        public AdmobEventHandler interstitialEventHandler;
        public AdmobEventHandler rewardedVideoEventHandler;
        bool interstitialReady;

        public static Admob Instance()
        {
            if (instance == null)
            {
                instance = new Admob();
            }
            return instance;
        }

        internal static void Reset()
        {
            instance = null;
        }

        public void setForChildren(bool forChildren)
        {
            Debug.Log("AdMob: for children " + forChildren);
        }

        public void setTesting(bool testing)
        {
            Debug.Log("AdMob: testing " + testing);
        }

        public void initAdmob(string bannerID, string interstitialID)
        {
            Debug.Log("AdMob: init with banner id " + bannerID + " and interstitial id " + interstitialID);
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY)
        {
            Debug.Log("AdMob: " + size + " banner shown at " + (position == AdPosition.TOP_CENTER ? "top" : "bottom"));
        }

        public void removeBanner()
        {
            Debug.Log("AdMob: banner removed");
        }

        public bool isInterstitialReady()
        {
            return interstitialReady;
        }

        public void loadInterstitial()
        {
            // Ready at once in this stub. In the plug-in the load goes over the network, so
            // isInterstitialReady stays false until it finishes, and a failed load reports
            // onAdFailedToLoad, which this stub never sends.
            interstitialReady = true;
            Debug.Log("AdMob: interstitial loaded");
        }

        public void showInterstitial()
        {
            if (!interstitialReady)
            {
                return;
            }
            interstitialReady = false;
            Debug.Log("AdMob: interstitial shown");
            if (interstitialEventHandler != null)
            {
                interstitialEventHandler(AdmobEvent.onAdClosed, "");
            }
        }
    }
}
