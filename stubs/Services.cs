// Stand-ins for the sign-in and ad services, which are not rebuilt. Game Center (Unity's Social
// API): keeps each leaderboard's best reported score and prints it when shown. Unity Ads: serves
// the placements "video" and "rewardedVideo" once initialized; Show prints the placement and, when
// the ad closes at the next frame, reports ShowResult.Finished to the result callback.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
    public static class Social
    {
        static Dictionary<string, long> best = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long old;
            if (!best.TryGetValue(board, out old) || score > old)
            {
                best[board] = score;
            }
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("[Game Center] leaderboards" + (best.Count == 0 ? ": no scores yet" : ""));
            foreach (KeyValuePair<string, long> board in best)
            {
                Console.WriteLine("[Game Center] " + board.Key + " best " + board.Value);
            }
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("[Game Center] achievements: none");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return initialized && (placementId == "video" || placementId == "rewardedVideo");
        }

        public static void Show(string placementId, ShowOptions options = null)
        {
            Console.WriteLine("[ad] " + placementId);
            if (options != null && options.resultCallback != null)
            {
                Engine.nextFrame.Add(() => options.resultCallback(ShowResult.Finished));
            }
        }
    }
}
