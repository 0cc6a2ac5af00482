using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;
using admob;
using UnityEngine.Advertisements;

public class AdsHandler : MonoBehaviour
{
    public string BannerID;
    public string IntestitialID;
    //all adds IOS
    public string BannerIDIOS;
    public string IntestitialIDIOS;
    
	public string ChartBoostAppIdAndroid;
	public string ChartBoostSignIdAndroid;
	public string ChartBoostAppIdIOS;
	public string ChartBoostSignIdIOS;
    public string UnityAndroid;
	public string UnityIOS;
	public bool bannerPositionTop;
    public bool TestMode;

    private static AdsHandler instance;

    public delegate void Callback<T>(T value);
  
    private AdsHandler()
    {

    }
    public static AdsHandler Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<AdsHandler>();
            }
            return instance;
        }
    }
 
    
    void Start()
    {
        instance = this;
		DontDestroyOnLoad(this.gameObject);
        Admob.Instance().bannerEventHandler += onBannerEvent;
        Admob.Instance().interstitialEventHandler += onInterstitialEvent;
        Admob.Instance().rewardedVideoEventHandler += onRewardedVideoEvent;
        Admob.Instance().setForChildren(true);

#if UNITY_EDITOR
          Admob.Instance().setTesting(TestMode);
      #elif UNITY_ANDROID
        
        Admob admob = Admob.Instance();
        admob.setForChildren(true);
        admob.setTesting(TestMode);
        admob.initAdmob(BannerID, IntestitialID);
        ShowBanner();
        InitChartboost();
        loadInterstitial();
        ChartboostInit();
        LoadUnityAD();
        InitMoreBtn();

      #elif UNITY_IPHONE
           Admob.Instance().setForChildren(true);
           Admob.Instance().setTesting(TestMode);
           Admob.Instance().initAdmob(BannerIDIOS, IntestitialIDIOS);
           ShowBanner();
           Chartboost.CreateWithAppId(ChartBoostAppIdIOS, ChartBoostSignIdIOS);
           loadInterstitial();
           ChartboostInit();
           LoadUnityAD();
           InitMoreBtn();
       # endif
	
    }

	void InitChartboost()
	{
		Chartboost.CreateWithAppId(ChartBoostAppIdAndroid, ChartBoostSignIdAndroid);
	}

	public void ChartboostInit()
	{
		Chartboost.cacheInterstitial(CBLocation.Default);
	}

	public void ShowChartbost()
	{
		Chartboost.showInterstitial(CBLocation.Default);
	}

	public void InitMoreBtn()
	{
		Chartboost.cacheMoreApps(CBLocation.Default);
	}

	public void ShowMoreGames()
	{
		Chartboost.showMoreApps(CBLocation.Default);
	}

    public void ShowIntestitial()
    {
        Admob admob = Admob.Instance();
        if (admob.isInterstitialReady())
        {
            admob.showInterstitial();
        }else
        {
            admob.loadInterstitial();
        }
    }

    public void LoadUnityAD()
    {
        if (Advertisement.isSupported)
        {
#if UNITY_IPHONE
            Advertisement.Initialize(UnityIOS, TestMode);
#else
            Advertisement.Initialize(UnityAndroid, TestMode);
#endif
        }
    }

    public void ShowUnityAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public static void PlayUnityVideoAd(Callback<bool> onVideoPlayed)
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions
            {
                resultCallback = result =>
                {
                    switch (result)
                    {
                        case ShowResult.Finished:
                            onVideoPlayed(true);
                            break;
                        case ShowResult.Skipped:
                            onVideoPlayed(false);
                            break;
                        case ShowResult.Failed:
                            onVideoPlayed(false);
                            break;
                    }
                }
            };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    public void ShowBanner()
    {
        if (bannerPositionTop)
        {
            Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.TOP_CENTER, 0);
        }
        else
        {
            Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.BOTTOM_CENTER, 0);
        }
        
    }

    public void RemoveBanner()
    {
        Admob.Instance().removeBanner();
    }


    public void loadInterstitial()
    {
        if (!Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().loadInterstitial();
        }
    }

    void onInterstitialEvent(string eventName, string msg)
    {
        UnityEngine.Debug.Log("handler onAdmobEvent---" + eventName + "   " + msg);
        if (eventName == AdmobEvent.onAdClosed)
        {
            Admob.Instance().loadInterstitial();
        }
        if (eventName == AdmobEvent.onAdFailedToLoad)
        {
            Admob.Instance().loadInterstitial();
        }
    }

    void onBannerEvent(string eventName, string msg)
    {
        UnityEngine.Debug.Log("handler onAdmobBannerEvent---" + eventName + "   " + msg);
    }


    void onRewardedVideoEvent(string eventName, string msg)
    {
        UnityEngine.Debug.Log("handler onRewardedVideoEvent---" + eventName + "   " + msg);
    }

}
