// Stand-in for the GameAnalytics SDK: each event is printed as one line.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        /// <summary>
        /// Only printed here; the real SDK sends the event to the GameAnalytics service.
        /// </summary>
        public static void NewDesignEvent (string eventName)
        {
            Debug.Log("[GameAnalytics] design: " + eventName);
        }

        public static void NewProgressionEvent (GAProgressionStatus status, string progression1, string progression2, string progression3, int score)
        {
            Debug.Log("[GameAnalytics] progression: " + status + " " + progression1 + ":" + progression2 + ":" + progression3 + " score " + score);
        }
    }
}
