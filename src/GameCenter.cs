using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameCenter : MonoBehaviour
{
    public static string leaderboardID = ".leaderboard";

    /// <summary>
    /// These hooks are empty, so no leaderboard, achievements or score upload happens.
    /// </summary>
    public static void leaderBoard()
    { }

    public static void uploadDataToGameCenter(long Best)
    { }

    public static void showAchievements()
    {
    }
}
