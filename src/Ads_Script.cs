/*
 * Starts Unity Ads in Awake with a fixed game id and makes the newest awoken copy the static
 * current one. It shows an interstitial only while ads have not been removed. A rewarded video's
 * result goes to the GoogleMobileAdsDemoScript on the same object.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Lives on the Admob prefab that HomeScript creates once and keeps across scenes.
/// </summary>
public class Ads_Script : MonoBehaviour
{
    public static Ads_Script current;
    public string gameId = "1000000";
    public string interstitialPlacement = "video";
    public string rewardedPlacement = "rewardedVideo";

    void Awake()
    {
        current = this;
        Advertisement.Initialize(gameId, false);
    }

    public void ShowFullScreenAd()
    {
        // RemoveAds is 1 once ads are removed.
        if (GlobalValues.RemoveAds == 0 && Advertisement.IsReady(interstitialPlacement))
        {
            Advertisement.Show(interstitialPlacement);
        }
    }

    public bool canShowRewardedVideoAd()
    {
        return Advertisement.IsReady(rewardedPlacement);
    }

    public bool ShowRewardedVideoAd()
    {
        // When no rewarded video is ready, nothing is shown and false is returned; true only means
        // the show was started.
        if (!canShowRewardedVideoAd())
        {
            return false;
        }
        ShowOptions options = new ShowOptions();
        // GetComponent needs a GoogleMobileAdsDemoScript on this same object, as on the Admob
        // prefab the host builds; the reward arrives later through it, not in this return value.
        options.resultCallback = GetComponent<GoogleMobileAdsDemoScript>().HandleShowResult;
        Advertisement.Show(rewardedPlacement, options);
        return true;
    }
}
