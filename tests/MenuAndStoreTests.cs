/*
 * Drives the menu and shop objects through SendMessage, as UI buttons would, and checks the
 * results through the engine's recorded URLs, log lines, quit flag and PlayerPrefs. Each test
 * starts a game on a named store with StartGame, then steps frames wherever a result is delayed,
 * such as the quit after the exit ad or the start of billing. Behaviour that depends on the store
 * is compared between the "google" and "amazon" store strings, and a purchase is made to succeed
 * by setting AmazonIAP.pays before the request.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuAndStoreTests : FromEmptyScene
{
    /// <summary>
    /// Looked up on each use, because loading a scene replaces objects such as GameManager
    /// (asserted below), so a reference kept across a load could be stale.
    /// </summary>
    static GameObject Buttons { get { return GameObject.Find("Buttons"); } }
    static GameObject Shop { get { return GameObject.Find("ShopButtons"); } }

    [Fact]
    public void MenuButtonsLoadToggleOpenAndQuit()
    {
        FingerManager game = StartGame("google");
        // Both "Game" and "thisLevel" reload the game scene and each load gives a new GameManager
        // object, while an unknown name leaves the scene as it was and only logs.
        Buttons.SendMessage("LoadScene", "Game");
        GameObject loaded = GameObject.Find("GameManager");
        Assert.NotSame(game.gameObject, loaded);
        Buttons.SendMessage("LoadScene", "thisLevel");
        Assert.NotSame(loaded, GameObject.Find("GameManager"));
        loaded = GameObject.Find("GameManager");
        Buttons.SendMessage("LoadScene", "NoSuchLevel");
        Assert.Same(loaded, GameObject.Find("GameManager"));
        Assert.True(Logged("'NoSuchLevel' couldn't be loaded"));

        GameObject panel = loaded.GetComponent<FingerManager>().deathPanel;
        // setObjectOn and setObjectOff take their target object as the message argument; the death
        // panel is just a handy object to toggle.
        Shop.SendMessage("setObjectOn", panel);
        Assert.True(panel.activeSelf);
        Shop.SendMessage("setObjectOff", panel);
        Assert.False(panel.activeSelf);
        // setSounds flips the stored soundsOn value, starting from the emptied PlayerPrefs: the
        // first call stores 1, the second stores 0.
        Shop.SendMessage("setSounds");
        Assert.Equal(1, PlayerPrefs.GetInt("soundsOn"));
        Shop.SendMessage("setSounds");
        Assert.Equal(0, PlayerPrefs.GetInt("soundsOn"));

        Buttons.SendMessage("OpenURL", "https://example.com/news");
        Assert.Equal(new[] { "https://example.com/news" }, Application.urls);
        Buttons.SendMessage("RemoveAds");
        Assert.True(Logged("remove ads"));
        Buttons.SendMessage("ExitGame");
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void StoreLinksFollowTheStoreAndAnUnknownStoreOpensNothing()
    {
        StartGame("google");
        GameObject manager = GameObject.Find("GameManager");
        // Each link action is sent to both Buttons and GameManager, and the expected list has one
        // URL per call in call order; an unknown promotion name falls back to the rate URL and
        // logs.
        Buttons.SendMessage("MoreGame");
        manager.SendMessage("MoreGame");
        Buttons.SendMessage("RateGame");
        manager.SendMessage("RateGame");
        Buttons.SendMessage("OpenGamePromotion", "sniper");
        Buttons.SendMessage("OpenGamePromotion", "no such game");
        Assert.Equal(new[] {
            "https://example.com/more-games/google", "https://example.com/more-games/google",
            "https://example.com/rate/google", "https://example.com/rate/google",
            "http://ad.apps.fm/PROMO_LINK_ID_4", "https://example.com/rate/google" }, Application.urls);
        Assert.True(Logged("name can't be found"));

        // The store is read from PlayerPrefs at call time: with "windows" stored, neither call
        // opens a URL (the count stays at 6), and the last log line is the store name.
        PlayerPrefs.SetString("appstore", "windows");
        Buttons.SendMessage("MoreGame");
        manager.SendMessage("RateGame");
        Assert.Equal(6, Application.urls.Count);
        Assert.Equal("windows", Debug.lines[Debug.lines.Count - 1]);
    }

    [Fact]
    public void ExitShowsTheChartboostAdThenQuitsAfterItsDelay()
    {
        StartGame("google");
        // The quit waits for a delay after the ad: it has not happened after 90 frames but has by
        // 110; the copy on GameManager waits longer, quitting between 140 and 160 frames.
        Buttons.SendMessage("ShowChartBoostOnExit");
        Assert.True(Logged("Chartboost: interstitial"));
        Frames(90);
        Assert.False(Application.quitCalled);
        Frames(20);
        Assert.True(Application.quitCalled);

        // The quit flag and the log are globals, so they are cleared by hand for the second half
        // instead of with another Engine.Reset.
        Application.quitCalled = false;
        Debug.lines.Clear();
        GameObject.Find("GameManager").SendMessage("ShowChartBoostOnExit");
        Assert.True(Logged("Chartboost: interstitial"));
        Frames(140);
        Assert.False(Application.quitCalled);
        Frames(20);
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void AdsStartWithTheGame()
    {
        // Starting on "amazon" stores the SDK key, starts the ad SDKs and shows the banner, all
        // within the first frame.
        StartGame("amazon");
        Assert.Equal("example-applovin-key", PlayerPrefs.GetString("appLovinSDKkey"));
        Assert.True(Logged("AppLovin: SDK started"));
        Assert.True(Logged("AppLovin: interstitial"));
        Assert.True(Logged("Amazon ads: init example-amazon-ads-id"));
        Assert.True(Logged("Amazon ads: banner shown"));
        Assert.True(Advertisement.isInitialized);
        GameObject.Find("UnityAds").SendMessage("showInterstitial");
        Assert.True(Logged("Unity Ads: show defaultVideoAndPictureZone: Finished"));
        // The object named AmazonAdsPersistentObject must survive a scene reload.
        GameObject.Find("Buttons").SendMessage("LoadScene", "thisLevel");
        Assert.NotNull(GameObject.Find("AmazonAdsPersistentObject"));
    }

    [Fact]
    public void NoBannerOnOtherStoresOrAfterAPurchase()
    {
        StartGame("google");
        Assert.False(Logged("Amazon ads"));
        // Reset empties PlayerPrefs too, so the purchase flag is set after it and before the
        // second start; with the flag set, the banner is skipped even on "amazon".
        Engine.Reset();
        PlayerPrefs.SetInt("playerMadeAPurchase", 1);
        StartGame("amazon");
        Assert.False(Logged("Amazon ads"));
    }

    [Fact]
    public void BillingStartsOnGoogleAndOnAmazonAfterFiveSeconds()
    {
        StartGame("google");
        Assert.True(Logged("total purchases: 0, total skus: 5"));
        Engine.Reset();
        // On "amazon" the item data request is delayed: nothing is logged by 240 frames, and it
        // has finished by 260.
        StartGame("amazon");
        Frames(240);
        Assert.False(Logged("itemDataRequestFinishedEvent"));
        Frames(20);
        Assert.True(Logged("unavailable skus: 0, avaiable items: 5"));
    }

    [Fact]
    public void AnUnpaidPurchaseCreditsNothing()
    {
        StartGame("google");
        // tryIAP takes the pack's own object, found by name; without payment the consume fails and
        // neither coins nor the purchase flag are stored.
        Shop.SendMessage("tryIAP", GameObject.Find("100cadecoins"));
        Frames(2);
        Assert.True(Logged("consumePurchaseFailedEvent: 100cadecoins is not owned"));
        Assert.True(Logged("purchaseFailedEvent: "));
        Assert.Equal(0, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("playerMadeAPurchase"));
    }

    [Fact]
    public void APaidPurchaseCreditsThePackOnceAndEndsTheAds()
    {
        StartGame("amazon");
        // Set before the request, so the purchase below is paid: it credits 100 coins once, sets
        // the purchase flag and hides the banner.
        AmazonIAP.pays = true;
        Shop.SendMessage("tryIAP", GameObject.Find("100cadecoins"));
        Frames(5);
        Assert.Equal(100, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("playerMadeAPurchase"));
        Assert.True(Logged("Amazon ads: banner hidden"));
        // The log is cleared so the check below sees only what ShowChartBoost logs after the
        // purchase, and that is no interstitial.
        Debug.lines.Clear();
        GameObject.Find("GameManager").SendMessage("ShowChartBoost");
        Assert.False(Logged("Chartboost: interstitial"));
    }
}
