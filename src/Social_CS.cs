/*
 * Registers itself as the shared Instance on Awake, then reports scores to the leaderboardId
 * board, ignoring the result, and opens the leaderboard.
 */
using UnityEngine;

public class Social_CS : MonoBehaviour
{
    public static Social_CS Instance;

    public string leaderboardId;

    void Awake()
    {
        Instance = this;
    }

    public void ReportTotalScore(int score)
    {
        Social.ReportScore(score, leaderboardId, success => { });
    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
}
