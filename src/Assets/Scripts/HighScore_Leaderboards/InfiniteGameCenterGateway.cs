/*
 * Game Center variant of the social gateway. It enables the default achievement banner after base
 * setup, opens the all-time leaderboard UI, and fills the base id maps from each entry's in-game
 * id to its Game Center id.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class InfiniteGameCenterGateway : InfiniteSocialGateway
{
    protected override void Awake()
    {
        base.Awake();
        GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
    }

    protected override void HandleShowLeaderboardUI(string leaderboardId)
    {
        //Game Center UI
        GameCenterPlatform.ShowLeaderboardUI(leaderboardId, TimeScope.AllTime);
    }

    protected override void PopulateIds(InfiniteSocialIds ids)
    {
        for (int i = 0; i < ids.leaderboardIds.Count; ++i)
        {
            SocialIdEntry idEntry = ids.leaderboardIds[i];
            // Index assignment means a repeated in-game id keeps the last entry's id.
            leaderboardIds[idEntry.inGameId] = idEntry.gameCenterId;
        }

        for (int i = 0; i < ids.achievementIds.Count; ++i)
        {
            SocialIdEntry idEntry = ids.achievementIds[i];
            achievementIds[idEntry.inGameId] = idEntry.gameCenterId;
        }
    }
}
