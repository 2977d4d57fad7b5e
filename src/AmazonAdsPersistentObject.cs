/*
 * Shows an Amazon banner ad at the bottom (or the Inspector's placement) that survives scene
 * loads, but only when the "appstore" setting is "amazon" and the player has not made a purchase.
 * The ad ID is read from PlayerPrefs.
 */
using UnityEngine;

public class AmazonAdsPersistentObject : MonoBehaviour
{
    public AmazonBannerPlacement amazonBannerPlacement = AmazonBannerPlacement.BOTTOM;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetString("appstore") == "noAds")
        {
            return;
        }

        if (PlayerPrefs.GetString("appstore") != "amazon")
        {
            return;
        }
        // bail if the user already made a purchase
        if (PlayerPrefs.GetInt("playerMadeAPurchase") == 1)
        {
            return;
        }

        // This is reached only after all three checks pass, so on every early return the object
        // stays tied to its scene and is destroyed on the next load.
        DontDestroyOnLoad(this.gameObject);

        Debug.Log("################# Amazon ads ID: " + PlayerPrefs.GetString("amazon_amazonAdsID"));

        EasyAmazonAdsManager.Init(PlayerPrefs.GetString("amazon_amazonAdsID"), AmazonBannerSize.BANNER_320X50_DOT_9_PATCH, amazonBannerPlacement, false, false);
        EasyAmazonAdsManager.isFixedSize = true;
        EasyAmazonAdsManager.ShowBanner();
    }
}
