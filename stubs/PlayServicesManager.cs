// Stand-in for the Google Play Games sign-in and leaderboard service: no player is ever signed in.
using UnityEngine;

public static class PlayServicesManager
{
    public static void ShowLeaderboard ()
    {
        Debug.Log("[PlayServices] leaderboard not shown: no player is signed in");
    }
}
