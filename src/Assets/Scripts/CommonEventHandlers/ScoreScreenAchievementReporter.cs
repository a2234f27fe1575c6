/*
 * Reports run achievements through the data manager, at start if activateOnStart is set or
 * whenever called.
 */
using UnityEngine;

public class ScoreScreenAchievementReporter : MonoBehaviour
{
    public bool activateOnStart;

    void Start()
    {
        if (activateOnStart) ReportRunAchievements();
    }

    public void ReportRunAchievements()
    {
        InfiniteDataManager.ReportRunAchievements();
    }
}
