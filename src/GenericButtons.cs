/*
 * Provides general UI handlers for loading scenes, quitting, opening URLs and store pages, and
 * showing an ad on exit. Store-dependent actions read the "appstore" PlayerPrefs value and choose
 * among google, amazon and ios. Promotion links are picked first by a keyword in the passed name,
 * then by store. Names that match no keyword fall back to the rate-game page.
 */
using UnityEngine;

public class GenericButtons : MonoBehaviour {

    public void LoadScene(string sceneName) {

        // Any name containing "this" reloads the current level: "reload_this" restarts the scene,
        // while "Menu" loads Menu. A scene whose own name contains "this" cannot be loaded by name
        // here.
        if (sceneName.Contains("this")) {
            Application.LoadLevel(Application.loadedLevel);
        } else {
            Application.LoadLevel(sceneName);
        }
    }

    public void ExitGame() {
        Debug.Log("Exiting the game");
        Application.Quit();
    }

    public void OpenURL(string url) {
        Application.OpenURL(url);
    }

    public void MoreGame() {
        // An unrecognised or unset store value opens nothing and only logs that value.
        if (PlayerPrefs.GetString("appstore") == "google") {
            Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_googlePlay"));
        }else if (PlayerPrefs.GetString("appstore") == "amazon") {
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
        }else if (PlayerPrefs.GetString("appstore") == "amazon") {
            Application.OpenURL(PlayerPrefs.GetString("rateGameLink_amazon"));
        } else if (PlayerPrefs.GetString("appstore") == "ios") {
            Application.OpenURL(PlayerPrefs.GetString("rateGameLink_ios"));
        } else {
            Debug.Log(PlayerPrefs.GetString("appstore"));
        }

    }

    public void ShowChartBoostOnExit() {
        Debug.Log("exit game tapped");
        // The quit is scheduled before the object lookup, so it still fires after two seconds even
        // if the lookup or the broadcast throws.
        Invoke("ExitGame", 2f);
        GameObject.Find("ChartboostPersistentObject").BroadcastMessage("ShowChartboostAd_invoked");
    }

    public void RemoveAds() {
        Debug.Log("remove ads");
    }


    /// <summary>
    /// The parameter hides the component's own name, so matching uses the string passed from the
    /// button.
    /// </summary>
    public void OpenGamePromotion(string name) {


        print(name);

        // Keywords are checked in the order playcade, sniper, escape, and the first match wins, so
        // "sniper_escape" opens the sniper link. Inside a branch, an unknown store opens nothing
        // and logs nothing.
        if (name.Contains("playcade")) {

            if (PlayerPrefs.GetString("appstore") == "google") {

                Application.OpenURL("http://ad.apps.fm/PROMO_LINK_ID_1");
            } else if (PlayerPrefs.GetString("appstore") == "amazon") {

                Application.OpenURL("http://ad.apps.fm/PROMO_LINK_ID_2");

            } else if (PlayerPrefs.GetString("appstore") == "ios") {

                Application.OpenURL("http://ad.apps.fm/PROMO_LINK_ID_3");
            }


        } else if (name.Contains("sniper")) {

            if (PlayerPrefs.GetString("appstore") == "google") {

                Application.OpenURL("http://ad.apps.fm/PROMO_LINK_ID_4");
            } else if (PlayerPrefs.GetString("appstore") == "amazon") {

                Application.OpenURL("http://ad.apps.fm/PROMO_LINK_ID_5");

            } else if (PlayerPrefs.GetString("appstore") == "ios") {

                Application.OpenURL("http://ad.apps.fm/PROMO_LINK_ID_6");
            }


        } else if (name.Contains("escape")) {


            if (PlayerPrefs.GetString("appstore") == "google") {

                Application.OpenURL("http://ad.apps.fm/PROMO_LINK_ID_7");
            } else if (PlayerPrefs.GetString("appstore") == "amazon") {

                Application.OpenURL("http://ad.apps.fm/PROMO_LINK_ID_8");

            } else if (PlayerPrefs.GetString("appstore") == "ios") {

                Application.OpenURL("http://ad.apps.fm/PROMO_LINK_ID_9");
            }
        } else {

            Debug.Log("name can't be found");
            RateGame();
        }

    }

}
