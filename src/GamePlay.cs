/*
 * Forwards parameterless public calls to the AdsHandler found through its Instance property, or to
 * its static rewarded-video method, so each ad action can be started from this component.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using DG.Tweening;


public class GamePlay : MonoBehaviour
{
    public delegate void Callback<T>(T value);
    private static AdsHandler.Callback<bool> cj;
   
       public GamePlay()
    {
        
        
    }
    void Start()
    {
      
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void MyBanner()
    {
        AdsHandler.Instance.ShowBanner();
    }

    public void MyInteristial()
    {
        // Shows only when an interstitial is already loaded; otherwise this call just starts a
        // load, so a later call is needed.
        AdsHandler.Instance.ShowIntestitial();
    }

    public void HideMyBanner()
    {
        AdsHandler.Instance.RemoveBanner();
    }

    public void ShowChartBoost()
    {
        AdsHandler.Instance.ShowChartbost();
    }

    public void UnityAds()
    {
        AdsHandler.Instance.ShowUnityAd();
       
    }

    public void ShowResult()
    {
        // The callback runs only if the "rewardedVideo" placement is ready; otherwise nothing is
        // logged.
        AdsHandler.PlayUnityVideoAd(result =>
        {
            if (result)
            {
                Debug.Log("yes it show.");
            }
            else
            {
                Debug.Log("no i not show.");
            }
        });
    }

    public void LoadUnityAds()
    {
        AdsHandler.Instance.LoadUnityAD();
    }

    public void ShowMoreGames()
    {
        AdsHandler.Instance.ShowMoreGames();
    }

      

  }
