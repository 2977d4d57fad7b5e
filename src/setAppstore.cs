/*
 * Copies the store name, the more-games and rate links and the Amazon ads id from the component's
 * fields into PlayerPrefs when Start runs, each under a key equal to its field name, so that other
 * components read them from there, as the Chartboost component reads "appstore".
 */
using UnityEngine;

public class setAppstore : MonoBehaviour
{
	public string appstore;
	public string moreGamesPage_googlePlay;
	public string moreGamesPage_amazon;
	public string moreGamesPage_ios;
	public string rateGameLink_googlePlay;
	public string rateGameLink_amazon;
	public string rateGameLink_ios;
	public string amazon_amazonAdsID;

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetString("appstore", appstore);
        PlayerPrefs.SetString("moreGamesPage_googlePlay", moreGamesPage_googlePlay);
        PlayerPrefs.SetString("moreGamesPage_amazon", moreGamesPage_amazon);
        PlayerPrefs.SetString("moreGamesPage_ios", moreGamesPage_ios);
        PlayerPrefs.SetString("rateGameLink_googlePlay", rateGameLink_googlePlay);
        PlayerPrefs.SetString("rateGameLink_amazon", rateGameLink_amazon);
        PlayerPrefs.SetString("rateGameLink_ios", rateGameLink_ios);
        PlayerPrefs.SetString("amazon_amazonAdsID", amazon_amazonAdsID);
    }

}
