// Stand-in for the sign-in and game services (Google Play Games and Game Center): they print what they are asked
// to show or record. Connecting to Google Play succeeds on a later frame.
using System;
using UnityEngine;

public enum GPConnectionState { STATE_UNCONFIGURED, STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
    GPConnectionState current;
    public static GPConnectionState state => instance.current;

    public void connect()
    {
        current = GPConnectionState.STATE_CONNECTING;
        Engine.Later(() =>
        {
            current = GPConnectionState.STATE_CONNECTED;
            Console.WriteLine("Google Play: connected");
        });
    }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
    public void ShowLeaderBoardsUI() { Console.WriteLine("Google Play: leaderboards shown"); }
    public void ShowAchievementsUI() { Console.WriteLine("Google Play: achievements shown"); }
    public void UnlockAchievement(string id) { Console.WriteLine("Google Play: achievement " + id + " unlocked"); }
}

public static class GameCenterManager
{
    public static void ShowLeaderboards() { Console.WriteLine("Game Center: leaderboards shown"); }
    public static void ShowAchievements() { Console.WriteLine("Game Center: achievements shown"); }
    public static void ReportAchievement(string id, float percent) { Console.WriteLine("Game Center: achievement " + id + " reported at " + percent + "%"); }
}
