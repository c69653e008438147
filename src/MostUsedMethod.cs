using UnityEngine;

/// <summary>
/// Shared by the home screen, the match canvas and the settings panel: screenshots, sharing, the
/// store and like links, and which buttons to show.
/// </summary>
public class MostUsedMethod
{
    public static string packageName = "com.company.football";
    public static string likeUsLink = "https://www.facebook.com/";
    public static string shareLink = "https://twitter.com/intent/tweet?text=";
    public static string screenShotName = "ScreenShot.png";
    public static bool isTakenAlread;

    static MostUsedMethod instance;

    public static MostUsedMethod Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MostUsedMethod();
            }
            return instance;
        }
    }

    public void TakeScreenShotandSave()
    {
        Application.CaptureScreenshot(screenShotName);
        isTakenAlread = true;
    }

    /// <summary>
    /// An empty text or link falls back to an invitation with the store link.
    /// </summary>
    public void shareMethod(string text, string link, bool takeScreenShot)
    {
        if (takeScreenShot)
        {
            TakeScreenShotandSave();
        }
        if (string.IsNullOrEmpty(text))
        {
            text = "Come and play football with me!";
        }
        if (string.IsNullOrEmpty(link))
        {
            link = getRateUsLink();
        }
        Application.OpenURL(shareLink + System.Uri.EscapeDataString(text + " " + link));
    }

    public string getRateUsLink()
    {
        if (GlobalValues.isAmazon)
        {
            return "https://www.amazon.com/gp/mas/dl/android?p=" + packageName;
        }
        return "https://play.google.com/store/apps/details?id=" + packageName;
    }

    public string getlikeUsLink()
    {
        return likeUsLink;
    }

    public bool shouldShowLeaderboard()
    {
        return !GlobalValues.isAmazon;
    }

    public bool shouldShowRemoveAdsButton()
    {
        return GlobalValues.isAdsOn && GlobalValues.RemoveAds == 0;
    }
}
