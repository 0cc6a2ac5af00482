/*
 * Plays the main menu and the ad buttons through the test host and checks, by the console text
 * that Game.Log captures, which ad calls and URL opens happen and in what order. Click sends a
 * button's message to a named object, waits, and returns only what was written meanwhile. Each
 * test begins with Game.Load, which resets the engine and clears the GameManager and AdsHandler
 * singletons. Some tests change the ads handler or the Admob object's private readiness flag
 * before clicking.
 */
using System.Reflection;
using admob;
using UnityEngine;
using Xunit;

public class MenuAndAdsTests
{
    /// <summary>
    /// Running inside Game.Log limits the returned text to what the message and the wait write. The
    /// wait lets delayed actions, such as a deferred scene load or URL open, happen before the log
    /// is read.
    /// </summary>
    static string Click(string name, string method, float wait = 0)
    {
        return Game.Log(() =>
        {
            GameObject.Find(name).SendMessage(method);
            Engine.Wait(wait);
        });
    }

    [Fact]
    public void MainMenuPlaysTheMusicShowsAnAdAndItsButtonsWork()
    {
        // Loading inside Log captures what the menu writes in its first frames, including the
        // interstitial shown at start.
        string log = Game.Log(() => Game.Load("MainMenu"));

        Assert.Contains("Chartboost: interstitial shown at Default", log);
        Assert.True(Game.Get<AudioSource>("Bg_Sound1").isPlaying);
        Assert.False(Game.Get<AudioSource>("Bg_Sound2").isPlaying);
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Example+Studio", Click("MainMenu", "MoreGamesBtn", 0.5f));
        Assert.Contains("Open URL: https://studio.example/privacy-policy.html", Click("MainMenu", "PolicyBtn", 0.5f));
        // The click sound plays first and the load waits: after 0.45 s the level is still 0, and
        // 0.05 s later, 0.5 s in all, it is 1.
        Click("MainMenu", "PlayBtn", 0.45f);
        Assert.True(Game.Get<AudioSource>("Click_S").isPlaying);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Wait(0.05f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ReturningToTheMenuResetsTheRoundAndHandsTheMusicToTheSecondTrack()
    {
        Game.Load("MainMenu");
        // Every round value is set away from its start so that the reload can be seen to reset it.
        GameManager.Instance.CurrentBall = 8;
        GameManager.Instance.choclates_FillUp = 8;
        GameManager.Instance.Current_Cake_Piece = 6;
        GameManager.Instance.CurrentStick = 8;
        GameManager.Instance.ChocFreezerIn = true;

        // This load goes straight to Application.LoadLevel and not through Game.Load, so the host
        // resets nothing. The 0.1 s wait lets the new scene start.
        Application.LoadLevel("MainMenu");
        Engine.Wait(0.1f);

        Assert.Equal(1, GameManager.Instance.CurrentBall);
        Assert.Equal(1, GameManager.Instance.choclates_FillUp);
        Assert.Equal(0, GameManager.Instance.Current_Cake_Piece);
        Assert.Equal(1, GameManager.Instance.CurrentStick);
        Assert.False(GameManager.Instance.ChocFreezerIn);
        Assert.False(Game.Get<AudioSource>("Bg_Sound1").isPlaying);
        Assert.True(Game.Get<AudioSource>("Bg_Sound2").isPlaying);
    }

    [Fact]
    public void TheMusicAndTheAdsSurviveEveryLoad()
    {
        Game.Load("MainMenu");
        // These are held by reference. After the loads, each name must still find the very same
        // object, not a new one from the loaded scene.
        GameObject[] kept = { GameObject.Find("Bg_Sound1"), GameObject.Find("Bg_Sound2"), GameObject.Find("AdsHandler") };

        foreach (string scene in new[] { "Scene1", "Scene5", "Scene9" })
        {
            Application.LoadLevel(scene);
            Engine.Frame();
        }

        // The menu's own root is gone, so the scenes do replace each other and only the kept
        // objects carry over.
        Assert.Null(GameObject.Find("MainMenu"));
        foreach (GameObject obj in kept)
        {
            Assert.Same(obj, GameObject.Find(obj.name));
        }
    }

    [Fact]
    public void AdsStartWithTheConfiguredIds()
    {
        string log = Game.Log(() => Game.Load("MainMenu"));

        string[] expected =
        {
            "AdMob: for children True",
            "AdMob: testing True",
            "AdMob: init with banner id sample-banner-id and interstitial id sample-interstitial-id",
            "AdMob: SmartBanner banner shown at top",
            "Chartboost: created with app id sample-chartboost-app-id and signature sample-chartboost-signature",
            "AdMob: interstitial loaded",
            "Chartboost: interstitial cached at Default",
            "Unity Ads: initialised with id 1234567, test mode True",
            "Chartboost: more apps cached at Default",
        };
        // Each search starts where the previous line was found, so the lines must come in this
        // order, though other lines may fall between them.
        int at = 0;
        foreach (string line in expected)
        {
            at = log.IndexOf(line, at);
            Assert.True(at >= 0, "missing or out of order: " + line);
        }
    }

    [Fact]
    public void AdButtonsGoThroughTheConfiguredAdsHandler()
    {
        Game.Load("MainMenu");

        Assert.Contains("AdMob: SmartBanner banner shown at top", Click("GamePlay", "MyBanner"));
        Assert.Contains("AdMob: banner removed", Click("GamePlay", "HideMyBanner"));
        Assert.Contains("Chartboost: interstitial shown at Default", Click("GamePlay", "ShowChartBoost"));
        Assert.Contains("Unity Ads: ad shown", Click("GamePlay", "UnityAds"));
        // After the UnityAds click, ShowResult is expected to print this line. With no ads set up,
        // as in NoRewardedVideoIsShownWhenNoneIsReady, it prints nothing.
        Assert.Contains("yes it show.", Click("GamePlay", "ShowResult"));
        Assert.Contains("Unity Ads: initialised with id 1234567", Click("GamePlay", "LoadUnityAds"));
        Assert.Contains("Chartboost: more apps shown at Default", Click("GamePlay", "ShowMoreGames"));
        string log = Click("GamePlay", "MyInteristial");
        Assert.Contains("AdMob: interstitial shown", log);
        // Only the text after onAdClosed is searched, so the reload must follow the close of the
        // shown interstitial, not merely appear somewhere in the log.
        Assert.Contains("AdMob: interstitial loaded", log.Substring(log.IndexOf("onAdClosed")));
    }

    [Fact]
    public void TheBannerGoesToTheBottomUnlessSetToTheTop()
    {
        Game.Load("MainMenu");
        // This is changed after loading, so the handler's field, not the scene's setting, decides
        // where the next banner goes.
        Game.Get<AdsHandler>("AdsHandler").bannerPositionTop = false;

        Assert.Contains("AdMob: SmartBanner banner shown at bottom", Click("GamePlay", "MyBanner"));
    }

    [Fact]
    public void AnInterstitialThatIsNotReadyIsLoadedInsteadOfShown()
    {
        Game.Load("MainMenu", "Scene5");
        // No interstitial has come from the network yet.
        typeof(Admob).GetField("interstitialReady", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Admob.Instance(), false);

        // With no interstitial ready, NextButton loads one instead of showing it, and the scene
        // still advances from level 5 to 6.
        string log = Click("Scene_5", "NextButton", 0.5f);

        Assert.Contains("AdMob: interstitial loaded", log);
        Assert.DoesNotContain("AdMob: interstitial shown", log);
        Assert.Equal(6, Application.loadedLevel);
    }

    [Fact]
    public void NoRewardedVideoIsShownWhenNoneIsReady()
    {
        // Scene8 is loaded without the menu, which is what brings the ads in, and the GamePlay
        // object is built by hand.
        Game.Load("Scene8");
        GameObject buttons = new GameObject("GamePlay");
        buttons.AddComponent<GamePlay>();

        string log = Click("GamePlay", "ShowResult");

        // Empty means ShowResult wrote nothing at all to the console.
        Assert.Equal("", log);
    }
}
