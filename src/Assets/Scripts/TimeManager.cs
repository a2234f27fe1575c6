/*
 * Frame time that ignores the time scale, so it keeps running while the game is paused.
 */
using UnityEngine;

public static class TimeManager
{
    public static float RealDeltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
