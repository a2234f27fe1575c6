/*
 * JSON shape of the SocialIds resource: each entry pairs an in-game id with its Google Play and
 * Game Center ids.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class InfiniteSocialIds
{
    public List<SocialIdEntry> leaderboardIds;
    public List<SocialIdEntry> achievementIds;
}

[Serializable]
public class SocialIdEntry
{
    public string inGameId;
    public string googlePlayId;
    public string gameCenterId;
}
