using UnityEngine;
using ChartboostSDK;

public class ChartboostPersistentObject : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void ShowChartboostAd()
    {
        if (PlayerPrefs.GetString("appstore") == "noAds")
        {
            return;
        }
        // bail if the user already made a purchase
        if (PlayerPrefs.GetInt("playerMadeAPurchase") == 1)
        {
            return;
        }

        Chartboost.showInterstitial(CBLocation.Default);
    }

    void ShowChartboostAd_invoked()
    {
        ShowChartboostAd();
    }
}
