using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public static class InfiniteAnalyticsManager
{
    static float lastEventTime;

    public static void RegisterGameTimeEvent(string eventName)
    {
        int gameTime = InfiniteDataManager.AddGameTime(Time.realtimeSinceStartup - lastEventTime);
        lastEventTime = Time.realtimeSinceStartup;

        Analytics.CustomEvent(eventName, new Dictionary<string, object> { { "Game Time", gameTime } });
    }
}
