using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Receives the rewarded video's result and passes it on to GameCancas through VideoDone.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static event Action<bool> VideoDone;

    public void HandleShowResult(ShowResult result)
    {
        Debug.Log("Rewarded video " + result);
        if (VideoDone != null)
        {
            // Only a video watched to the end earns the reward.
            VideoDone(result == ShowResult.Finished);
        }
    }
}
