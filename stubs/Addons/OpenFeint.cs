// Stand-in for the OpenFeint social and sign-in service: OpenFeint (the iPhone plug-in) and
// OpenFeintFacade (the Android one). No network: each call is printed through Debug.Log with its
// arguments, and the player counts as signed in and online, so that the game's calls go through.
using UnityEngine;

public static class OpenFeint
{
    public enum eDashboardPage { Achievements, Leaderboards }

    /// <summary>
    /// Always true in this stub, and no call here reaches a server, unlike OpenFeint, where being
    /// online depends on a live connection.
    /// </summary>
    public static bool isOnline { get { return true; } }
    public static void Init() { Debug.Log("OpenFeint: Init"); }
    public static void LaunchDashboard() { Debug.Log("OpenFeint: LaunchDashboard"); }
    public static void LaunchDashboard(eDashboardPage page) { Debug.Log("OpenFeint: LaunchDashboard " + page); }
    public static void LaunchDashboardWithLeaderboardID(string leaderboard) { Debug.Log("OpenFeint: LaunchDashboardWithLeaderboardID " + leaderboard); }
    public static void SwitchGameFeed() { Debug.Log("OpenFeint: SwitchGameFeed"); }
    public static void ShowGameFeed() { Debug.Log("OpenFeint: ShowGameFeed"); }
    public static void HideGameFeed() { Debug.Log("OpenFeint: HideGameFeed"); }
    public static void SubmitHighScore(long score, string leaderboard) { Debug.Log("OpenFeint: SubmitHighScore " + score + " " + leaderboard); }
    public static void UnlockAchievement(int achievementID) { Debug.Log("OpenFeint: UnlockAchievement " + achievementID); }
}

public class OpenFeintFacade
{
    public void Init(string appName, string key, string secret, string id, int orientation) { Debug.Log("OpenFeintFacade: Init " + appName + " " + id + " " + orientation); }
    public bool isUserLoggedIn() { return true; }
    public void CreateGameFeed() { Debug.Log("OpenFeintFacade: CreateGameFeed"); }
    public void ShowGameFeed() { Debug.Log("OpenFeintFacade: ShowGameFeed"); }
    public void HideGameFeed() { Debug.Log("OpenFeintFacade: HideGameFeed"); }
    public void OpenDashboard() { Debug.Log("OpenFeintFacade: OpenDashboard"); }
    public void LaunchLeaderboards() { Debug.Log("OpenFeintFacade: LaunchLeaderboards"); }
    public void LaunchAchievements() { Debug.Log("OpenFeintFacade: LaunchAchievements"); }
    public void LaunchDashboardWithLeaderboardID(string leaderboard) { Debug.Log("OpenFeintFacade: LaunchDashboardWithLeaderboardID " + leaderboard); }
    /// <summary>
    /// Always 0 in this stub, since no score is ever fetched.
    /// </summary>
    public long GetUserHighScore(string leaderboard) { Debug.Log("OpenFeintFacade: GetUserHighScore " + leaderboard); return 0; }
    public void SubmitHighScore(long score, string displayText, string leaderboard, bool silent) { Debug.Log("OpenFeintFacade: SubmitHighScore " + score + " " + leaderboard); }
    public void UnlockAchievement(int achievementID) { Debug.Log("OpenFeintFacade: UnlockAchievement " + achievementID); }
}
