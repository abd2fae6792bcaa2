/*
 * Sends a score to the best_score leaderboard through Unity's Social API, ignoring the result.
 */
using UnityEngine;

public static class SocialService
{
    private const string LEADERBOARD_ID = "best_score";

    public static void SetScore(int score)
    {
        Social.ReportScore(score, LEADERBOARD_ID, success => { });
    }
}
