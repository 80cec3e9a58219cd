// Stand-in for the Play Games plugin and its sign-in and leaderboard service, which can't be had
// here: once active, sign-in succeeds, each leaderboard keeps its best score, and its UI is printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static void Activate()
        {
            Social.Active = Instance;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            best[board] = Math.Max(score, best.GetValueOrDefault(board));
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> board in best)
            {
                Console.WriteLine("leaderboard " + board.Key + ": " + board.Value);
            }
        }
    }
}
