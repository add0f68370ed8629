/*
 * A singleton that forwards design and progression events unchanged to the GameAnalytics SDK.
 */
using GameAnalyticsSDK;

public class GAManager : SingeltonBase<GAManager>
{
    public void LogDesignEvent (string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }

    public void LogProgressionEvent (GAProgressionStatus status, string progression1, string progression2, string progression3, int score)
    {
        GameAnalytics.NewProgressionEvent(status, progression1, progression2, progression3, score);
    }
}
