/*
 * Wraps the Unity Ads API. It initializes once with unityAdsID, shows interstitials from
 * interstitialID and plays rewarded videos from rewardID. When a rewarded video ends, the result
 * picks one of three method names, and SendMessage calls that method on the GameObject named
 * actionObjectReceiver, so the reward logic lives on that object. Start forces isTestMode to
 * false, overriding the Inspector value.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MyUnityAds : MonoBehaviour
{
    public bool isTestMode;

    public string unityAdsID = "ENTER ID";
    public string interstitialID = "defaultVideoAndPictureZone";
    public string rewardID = "rewardedVideoZone";
    bool resultBool;

    /// <summary>
    /// Looked up with GameObject.Find, which returns only active objects, so this object must be
    /// active in the scene when a video ends.
    /// </summary>
    public string actionObjectReceiver;
    public string actionSuccessMethod;
    public string actionFailMethod;
    public string actionSkipMethod;

    // Use this for initialization
    void Start()
    {
        isTestMode = false;
        initializeUnityAds();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            //Do Nothing
        }
    }

    public void showReward()
    {
        UnityEngine.Debug.Log("######## UNITY REWARD");
        // pause = true asks Unity Ads to pause the game while the ad plays.
        Advertisement.Show(rewardID, new ShowOptions()
        {
            pause = true,
            resultCallback = result =>
            {
                switch (result)
                {
                    case ShowResult.Finished:
                        resultBool = true;
                        UnityEngine.Debug.Log("Unity Ads : finished");
                        doWhen(actionObjectReceiver, actionSuccessMethod, "When Finished!");
                        break;
                    case ShowResult.Failed:
                        resultBool = false;
                        UnityEngine.Debug.Log("Unity Ads : failed");
                        doWhen(actionObjectReceiver, actionFailMethod, "When Fail!");
                        break;
                    case ShowResult.Skipped:
                        resultBool = false;
                        UnityEngine.Debug.Log("Unity Ads : skipped");
                        // A skipped video calls actionSkipMethod, although its log label matches
                        // the finished case.
                        doWhen(actionObjectReceiver, actionSkipMethod, "When Finished!");
                        break;
                }
            }
        });

        // The result callback fires once the ad closes, so this line can print the value left by
        // an earlier video, or false.
        print(resultBool);
    }

    public void doWhen(string receiver, string method, string endMessage)
    {
        UnityEngine.Debug.Log("Calling **" + method + "** From **" + receiver);
        // DontRequireReceiver ignores a missing method, but Find returns null for an unknown or
        // inactive object name.
        GameObject.Find(receiver).SendMessage(method, SendMessageOptions.DontRequireReceiver);
        UnityEngine.Debug.Log(endMessage + " : Success!");
    }

    public void showInterstitial()
    {
        // Initialization is requested before each show; initializeUnityAds skips it when Unity Ads
        // is already initialized.
        initializeUnityAds();
        // When no ad is ready, nothing is shown and initialization is only requested again, so a
        // later call can succeed.
        if (Advertisement.isReady(interstitialID))
        {
            Advertisement.Show(interstitialID);
            UnityEngine.Debug.Log("show inter");
        }
        else
            initializeUnityAds();

    }

    public void initializeUnityAds()
    {
        // Initializes only while Unity Ads reports itself uninitialized, so repeated calls do not
        // initialize it again.
        if(Advertisement.isInitialized!=true)
        Advertisement.Initialize(unityAdsID, isTestMode);
    }

    //-------------------REWARD

    void UnityAdsVideoCompleted(string rewardKey, bool skipped)
    {
        Debug.Log("Video completect KEY : " + rewardKey);

        // skipped only decides which message is logged; no reward is granted here.
        if (skipped)
        {
            Debug.Log("Video skipped no reward");
        }
        else
        {
            Debug.Log("Video complete Give Reward!");
        }
    }

    void UnityAdsCampaignsFetchFailed()
    {
        Debug.Log("Fail");
    }

    void UnityAdsShow()
    {
        Debug.Log("Sucess");
    }

    void onVideoCompleted()
    {
        Debug.Log("Video Done!");   
    }
    void onShow()
    {
        print("my shw");
    }


}
