// Stand-in for the Chartboost SDK (namespace ChartboostSDK). The ad network is not here: each call
// writes what it would do to the log.
using UnityEngine;

namespace ChartboostSDK
{
    /// <summary>
    /// Only Default exists here, unlike the SDK, which also offers other named locations.
    /// </summary>
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        public static void CreateWithAppId(string appId, string appSignature)
        {
            Debug.Log("Chartboost: created with app id " + appId + " and signature " + appSignature);
        }

        public static void cacheInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: interstitial cached at " + location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: interstitial shown at " + location);
        }

        public static void cacheMoreApps(CBLocation location)
        {
            Debug.Log("Chartboost: more apps cached at " + location);
        }

        public static void showMoreApps(CBLocation location)
        {
            Debug.Log("Chartboost: more apps shown at " + location);
        }
    }
}
