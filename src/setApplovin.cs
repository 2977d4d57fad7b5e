/*
 * At scene start, stores the Inspector's AppLovin SDK key in PlayerPrefs under "appLovinSDKkey",
 * passes the stored value to the AppLovin SDK and initializes the SDK.
 */
using UnityEngine;

public class setApplovin : MonoBehaviour
{
	public string applovin_key;

    // Use this for initialization
    void Start()
    {
		print ("ze");
        PlayerPrefs.SetString("appLovinSDKkey", applovin_key);
        AppLovin.SetSdkKey(PlayerPrefs.GetString("appLovinSDKkey"));
        print("Apploving pref : " + PlayerPrefs.GetString("appLovinSDKkey"));
        AppLovin.InitializeSdk();
    }

}
