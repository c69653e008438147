using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameCenter : MonoBehaviour
{
    public static string leaderboardID = ".leaderboard";

    /// <summary>
    /// These hooks show the leaderboard and achievements and upload scores through Game Center.
    /// </summary>
    public static void leaderBoard()
    { Social.ShowLeaderboardUI(); }

    public static void uploadDataToGameCenter(long Best)
    { Social.ReportScore(Best, leaderboardID, (bool success) => Debug.Log("Score reported: " + success)); }

    public static void showAchievements()
    {
        Social.ShowAchievementsUI();
    }
}
