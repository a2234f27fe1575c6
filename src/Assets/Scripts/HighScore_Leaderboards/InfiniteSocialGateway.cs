/*
 * Base for one social-platform gateway kept across scenes. The first instance becomes Instance,
 * loads the SocialIds JSON from Resources for the subclass to fill the id maps, and signs the
 * local user in; any later instance destroys its own object. ReportAchievement reports an
 * achievement fully complete under its platform id, and ShowLeaderboardUI hands the subclass the
 * platform id of the High Score board.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class InfiniteSocialGateway : MonoBehaviour
{
    public static InfiniteSocialGateway Instance;

    static string idsFile = "SocialIds";
    static string leaderboardId = "High Score";

    // In-game id to the platform's id.
    protected Dictionary<string, string> leaderboardIds = new Dictionary<string, string>();
    protected Dictionary<string, string> achievementIds = new Dictionary<string, string>();

    protected virtual void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        PopulateIds(JsonUtility.FromJson<InfiniteSocialIds>(Resources.Load<TextAsset>(idsFile).text));

        Social.localUser.Authenticate(success => Debug.Log("Social sign in: " + success));
    }

    public static void ReportAchievement(string inGameId)
    {
        string achievementId;
        // Logs and skips the report when no gateway exists yet or the in-game id has no platform
        // entry.
        if (!Instance || !Instance.achievementIds.TryGetValue(inGameId, out achievementId))
        {
            Debug.Log("Achievement not reported: " + inGameId);
            return;
        }

        Social.ReportProgress(achievementId, 100.0, success => Debug.Log("Achievement " + inGameId + " reported: " + success));
    }

    public void ShowLeaderboardUI()
    {
        HandleShowLeaderboardUI(leaderboardIds[leaderboardId]);
    }

    public void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }

    protected abstract void HandleShowLeaderboardUI(string leaderboardId);

    protected abstract void PopulateIds(InfiniteSocialIds ids);
}
