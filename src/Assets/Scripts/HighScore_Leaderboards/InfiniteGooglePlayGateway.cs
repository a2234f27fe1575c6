/*
 * Google Play variant of the social gateway. It activates Play Games before the base Awake runs,
 * opens leaderboards through it, and maps each in-game id to its Google Play id, with a later
 * duplicate overwriting an earlier one.
 */
using GooglePlayGames;

public class InfiniteGooglePlayGateway : InfiniteSocialGateway
{
    protected override void Awake()
    {
        PlayGamesPlatform.Activate();
        base.Awake();
    }

    protected override void HandleShowLeaderboardUI(string leaderboardId)
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardId);
    }

    protected override void PopulateIds(InfiniteSocialIds ids)
    {
        for (int i = 0; i < ids.leaderboardIds.Count; ++i)
        {
            SocialIdEntry idEntry = ids.leaderboardIds[i];
            leaderboardIds[idEntry.inGameId] = idEntry.googlePlayId;
        }

        for (int i = 0; i < ids.achievementIds.Count; ++i)
        {
            SocialIdEntry idEntry = ids.achievementIds[i];
            achievementIds[idEntry.inGameId] = idEntry.googlePlayId;
        }
    }
}
