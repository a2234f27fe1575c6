/*
 * Sends a named analytics event with the stored game time. It first adds, through
 * InfiniteDataManager, the real seconds since the previous event, or since startup for the first
 * one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public static class InfiniteAnalyticsManager
{
    static float lastEventTime;

    public static void RegisterGameTimeEvent(string eventName)
    {
        float now = Time.realtimeSinceStartup;
        int gameTime = InfiniteDataManager.AddGameTime(now - lastEventTime);
        lastEventTime = now;

        Analytics.CustomEvent(eventName, new Dictionary<string, object> { { "Game Time", gameTime } });
    }
}
