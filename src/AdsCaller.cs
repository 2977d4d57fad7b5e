/*
 * Bridges UI button events to ads, store pages and quitting. Ad requests go out as messages to
 * scene objects found by name, or through a static interstitial call. Store links come from
 * PlayerPrefs, where the "appstore" value picks the google, amazon or ios entry. Exiting waits
 * three seconds after requesting an ad.
 */
using UnityEngine;

public class AdsCaller : MonoBehaviour {

    public void ShowChartBoost() {
        Debug.Log("calling chartboost");
        // BroadcastMessage reaches the found object and all of its children, so the method that
        // receives the ad request may sit on a child object.
        GameObject.Find("ChartboostPersistentObject").BroadcastMessage("ShowChartboostAd");
    }

    public void ShowChartBoostOnExit() {
        Debug.Log("exit game tapped");
        GameObject.Find("ChartboostPersistentObject").BroadcastMessage("ShowChartboostAd_invoked");
        // The quit runs through Invoke by method name, so renaming ExitGameNow breaks the delayed
        // exit without a compile error.
        Invoke("ExitGameNow", 3f);
    }

    void ExitGameNow() {
        Debug.Log("Exiting the game");
        Application.Quit();
    }

    public void ShowAppLovin() {
        Debug.Log("show appLovin");
        AppLovin.ShowInterstitial();
    }

    public void MoreGame() {
        if (PlayerPrefs.GetString("appstore") == "google") {
            Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_googlePlay"));
        } else if (PlayerPrefs.GetString("appstore") == "amazon") {
            Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_amazon"));
        } else if (PlayerPrefs.GetString("appstore") == "ios") {
            Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_ios"));
        } else {
            Debug.Log(PlayerPrefs.GetString("appstore"));
        }
    }

    public void RateGame() {
        if (PlayerPrefs.GetString("appstore") == "google") {
            Application.OpenURL(PlayerPrefs.GetString("rateGameLink_googlePlay"));
        } else if (PlayerPrefs.GetString("appstore") == "amazon") {
            Application.OpenURL(PlayerPrefs.GetString("rateGameLink_amazon"));
        } else if (PlayerPrefs.GetString("appstore") == "ios") {
            Application.OpenURL(PlayerPrefs.GetString("rateGameLink_ios"));
        } else {
            Debug.Log(PlayerPrefs.GetString("appstore"));
        }
    }

    public void unityRewards() {
        GameObject.Find("UnityAds").SendMessage("showReward", SendMessageOptions.DontRequireReceiver);
    }
	
}
