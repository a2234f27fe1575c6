/*
 * Stores the player's lasting progress in Unity PlayerPrefs through static get, set and increment
 * methods: world levels, money, high score, skins, tutorial and ad flags, mute settings, a
 * free-money timestamp and total play time. Counter methods such as ReportEnemyKill and AddMoney
 * go through HandleBasicNumeralEvent, which bumps a stored counter and passes the new total to
 * ReportNumeralAchievement. That method checks the total against an ascending threshold array. It
 * either reports each reached achievement to InfiniteSocialGateway at once or queues it in
 * runAchievements. Queued names are sent only when ReportRunAchievements is called, which then
 * empties the queue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class InfiniteDataManager
{
    /// <summary>
    /// Achievement ids queued during play, created on first use in ReportNumeralAchievement and
    /// flushed by ReportRunAchievements; it lives only in memory, so anything queued and not
    /// flushed is gone when the game closes.
    /// </summary>
    private static List<string> runAchievements;
    /// <summary>
    /// Level cap used by SkinReceived; a skin at this level stops rising.
    /// </summary>
    private static int characterMaxLevel = 5;

    private static string worldKey = "World";
    private static string moneyKey = "Money";
    private static string highScoreKey = "High Score";
    private static string selectedNinjaKey = "Selected Ninja";
    private static string skinOwnedKey = "Skin Owned";
    private static string tutorialKey = "Tutorial";
    private static string upgradeCountKey = "Upgrade Count";
    private static string monsterKillKey = "Monster Kill";
    private static string leverUseKey = "Lever Use";
    private static string deathCountKey = "Death Count";
    private static string moneyCollectKey = "Spirit Collect";
    private static string moneySpendKey = "Spirit Spend";
    private static string powerUpCollectKey = "Power Up Count";

    private static string muteSFXKey = "Mute SFX";
    private static string muteMusicKey = "Mute Music";

    private static string removeAdsKey = "Remove Ads";
    private static string freeMoneyTimeKey = "Free Money Time";

    private static string gameTimeKey = "Game Time";

    /// <summary>
    /// Thresholds for each counter, in ascending order; ReportNumeralAchievement stops at the first
    /// value not reached, so the order matters. Each reached value is appended to the achievement
    /// name, e.g. "Death 50".
    /// </summary>
    private static int[] monsterLimits = { 10, 50, 100, 500, 1000 };
    private static int[] upgradeLimits = { 5, 10, 20 };
    private static int[] leverLimits = { 10, 50, 100 };
    private static int[] deathLimits = { 50, 100, 500, 1000 };
    private static int[] moneyCollectLimits = { 5000, 10000, 50000, 100000, 500000, 1000000 };
    private static int[] moneySpendLimits = { 5000, 10000, 50000, 100000, 500000, 1000000 };
    private static int[] scoreLimits = { 50, 100, 500, 1000, 1500, 2000, 2500 };
    private static int[] powerUpLimits = { 10, 50, 100 };

    /// <summary>
    /// Builds a per-item key by appending the name with no separator, e.g. base "Power Up Count"
    /// plus name "X" gives "Power Up CountX".
    /// </summary>
    private static string GetPowerUpCollectKey(string powerUpName)
    {
        return (powerUpCollectKey + powerUpName);
    }

    private static string GetMonsterKillKey(string monsterName)
    {
        return (monsterKillKey + monsterName);
    }

    private static string GetSkinOwnedKey(string skinName)
    {
        return (skinOwnedKey + skinName);
    }

    /// <summary>
    /// Worlds start at level 1, so a missing key reads as 1 rather than the PlayerPrefs default of
    /// 0.
    /// </summary>
    public static int GetWorldLevel(string worldName)
    {
        string fullWorldKey = (worldKey + worldName);

        if (!PlayerPrefs.HasKey(fullWorldKey))
        {
            return 1;
        }

        return PlayerPrefs.GetInt(fullWorldKey);
    }

    public static void SetWorldLevel(string worldName, int level)
    {
        string fullWorldKey = (worldKey + worldName);
        PlayerPrefs.SetInt(fullWorldKey, level);
    }

    /// <summary>
    /// Increments from the same default of 1 as GetWorldLevel, so the first upgrade of a new world
    /// stores and returns 2.
    /// </summary>
    public static int UpgradeWorld(string worldName)
    {
        string fullWorldKey = (worldKey + worldName);
        int currentLevel = 1;

        if (PlayerPrefs.HasKey(fullWorldKey))
        {
            currentLevel = PlayerPrefs.GetInt(fullWorldKey);
        }

        currentLevel++;
        PlayerPrefs.SetInt(fullWorldKey, currentLevel);

        return currentLevel;
    }

    public static int GetMoneyAmount()
    {
        if (!PlayerPrefs.HasKey(moneyKey))
        {
            return 0;
        }

        return PlayerPrefs.GetInt(moneyKey);
    }

    /// <summary>
    /// Positive amounts count as collected; any other amount, zero included, counts as spent, and
    /// the spent counter grows by its absolute value. The counters are updated before the balance.
    /// Returns the new balance, e.g. 100 stored plus -30 gives 70.
    /// </summary>
    public static int AddMoney(int moneyAmount)
    {
        if (moneyAmount > 0)
        {
            // Pickups of 300 or more report reached thresholds at once; smaller ones are queued
            // for ReportRunAchievements.
            bool reportAchievementImmediately = (moneyAmount > 299);
            HandleBasicNumeralEvent(moneyCollectKey, "Money Collect", moneyCollectLimits, reportAchievementImmediately, moneyAmount);
        }
        else
        {
            HandleBasicNumeralEvent(moneySpendKey, "Money Spend", moneySpendLimits, true, -moneyAmount);
        }
        if (PlayerPrefs.HasKey(moneyKey))
        {
            moneyAmount += PlayerPrefs.GetInt(moneyKey);
        }
        PlayerPrefs.SetInt(moneyKey, moneyAmount);
        return moneyAmount;
    }

    public static void SetMoneyAmount(int moneyAmount)
    {
        PlayerPrefs.SetInt(moneyKey, moneyAmount);
    }

    /// <summary>
    /// -1 marks that no score is saved yet, so the first RegisterScore call stores any score of 0
    /// or more.
    /// </summary>
    public static int GetHighScore()
    {
        if (!PlayerPrefs.HasKey(highScoreKey))
        {
            return -1;
        }

        return PlayerPrefs.GetInt(highScoreKey);
    }

    /// <summary>
    /// Only a strictly higher score is saved and checked against scoreLimits; the result says
    /// whether it became the new high score. Score achievements are queued, not sent at once.
    /// </summary>
    public static bool RegisterScore(int score)
    {
        int highScore = GetHighScore();

        if (score > highScore)
        {
            PlayerPrefs.SetInt(highScoreKey, score);

            ReportNumeralAchievement("Score", score, scoreLimits);

            return true;
        }
        return false;
    }

    /// <summary>
    /// Overwrites without comparing, so it can lower the high score, and it reports no
    /// achievements.
    /// </summary>
    public static void ForceHighScore(int score)
    {
        PlayerPrefs.SetInt(highScoreKey, score);
    }

    /// <summary>
    /// Reading with no saved selection also saves "Shadow Bug" as the selection.
    /// </summary>
    public static string GetSelectedSkin()
    {
        if (!PlayerPrefs.HasKey(selectedNinjaKey))
        {
            string defaultSkin = "Shadow Bug";
            SetSelectedSkin(defaultSkin);
            return defaultSkin;
        }

        return PlayerPrefs.GetString(selectedNinjaKey);
    }

    public static void SetSelectedSkin(string selectedNinjaSkin)
    {
        PlayerPrefs.SetString(selectedNinjaKey, selectedNinjaSkin);
    }

    /// <summary>
    /// Returns 0 for unowned skins; "Shadow Bug" counts as owned at level 1, and that level is
    /// written on first read.
    /// </summary>
    public static int GetSkinLevel(string skinName)
    {
        string fullKey = GetSkinOwnedKey(skinName);
        if (!PlayerPrefs.HasKey(fullKey))
        {
            if (skinName == "Shadow Bug")
            {
                PlayerPrefs.SetInt(fullKey, 1);
                return 1;
            }
            return 0;
        }

        return PlayerPrefs.GetInt(fullKey);
    }

    /// <summary>
    /// An unowned skin is stored at level 1, and an owned one rises by one up to characterMaxLevel.
    /// "Level Up Character" is reported for every owned skin, even one already at the cap, and "Max
    /// Level Up Character" when the new level passes 4. For example, level 4 becomes 5 and reports
    /// both. The skin is then always selected.
    /// </summary>
    public static int SkinReceived(string skinName)
    {
        string fullKey = GetSkinOwnedKey(skinName);
        int currentSkinLevel = 1;
        if (PlayerPrefs.HasKey(fullKey))
        {
            InfiniteSocialGateway.ReportAchievement("Level Up Character");

            currentSkinLevel = PlayerPrefs.GetInt(fullKey);
            if (currentSkinLevel < characterMaxLevel)
            {
                currentSkinLevel++;

                if (currentSkinLevel > 4)
                {
                    InfiniteSocialGateway.ReportAchievement("Max Level Up Character");
                }
            }
        }
        PlayerPrefs.SetInt(GetSkinOwnedKey(skinName), currentSkinLevel);
        SetSelectedSkin(skinName);

        return currentSkinLevel;
    }

    /// <summary>
    /// The presence of the key is the flag; the stored value is never read.
    /// </summary>
    public static bool IsTutorialPassed()
    {
        return PlayerPrefs.HasKey(tutorialKey);
    }

    public static void TutorialPassed()
    {
        PlayerPrefs.SetInt(tutorialKey, 1);
    }

    public static void ReportWorldUpgrade()
    {
        HandleBasicNumeralEvent(upgradeCountKey, "Upgrade", upgradeLimits);
    }

    public static void ReportEnemyKill(string enemyName)
    {
        HandleBasicNumeralEvent(GetMonsterKillKey(enemyName), enemyName, monsterLimits);
    }

    public static void ReportLeverUse()
    {
        HandleBasicNumeralEvent(leverUseKey, "Lever", leverLimits);
    }

    public static void ReportDeath()
    {
        HandleBasicNumeralEvent(deathCountKey, "Death", deathLimits);
    }

    public static void ReportPowerUpCollect(string powerUpName)
    {
        HandleBasicNumeralEvent(GetPowerUpCollectKey(powerUpName), powerUpName, powerUpLimits);
    }

    /// <summary>
    /// GetInt gives 0 for a missing key, so the first event stores count. The new running total,
    /// not the increment, goes to the threshold check.
    /// </summary>
    private static void HandleBasicNumeralEvent(string key, string inGameAchievementId, int[] limits, bool reportAchievementImmediately = false, int count = 1)
    {
        int amount = PlayerPrefs.GetInt(key) + count;
        PlayerPrefs.SetInt(key, amount);

        ReportNumeralAchievement(inGameAchievementId, amount, limits, reportAchievementImmediately);
    }

    /// <summary>
    /// Walks the limits in order and handles each one the total has reached, returning at the first
    /// it has not. E.g. 120 kills with limits 10, 50, 100, 500, 1000 yields "&lt;name&gt; 10",
    /// "&lt;name&gt; 50" and "&lt;name&gt; 100". Every reached threshold is handled on each call,
    /// so queued names can repeat within a run.
    /// </summary>
    private static void ReportNumeralAchievement(string achievementName, int achievementNumber, int[] limits, bool reportAchievementImmediately = false)
    {
        for (int i = 0; i < limits.Length; i++)
		{
			if (achievementNumber >= limits[i])
            {
                if (runAchievements == null)
                {
                    runAchievements = new List<string>();
                }

                if (reportAchievementImmediately)
                {
                    InfiniteSocialGateway.ReportAchievement(achievementName + " " + limits[i]);
                }
                else
                {
                    runAchievements.Add(achievementName + " " + limits[i]);
                }
            }
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// Sends the queued names one by one, then clears the queue so the next run starts empty.
    /// </summary>
    public static void ReportRunAchievements()
    {
        if (runAchievements == null || runAchievements.Count < 1)
        {
            return;
        }

        for (int i = 0; i < runAchievements.Count; i++)
        {
            InfiniteSocialGateway.ReportAchievement(runAchievements[i]);
        }
        runAchievements.Clear();
    }

    public static bool GetMusicMute()
    {
        return GetMuteValue(muteMusicKey);
    }

    public static bool GetSFXMute()
    {
        return GetMuteValue(muteSFXKey);
    }

    public static void ToggleMusicMute()
    {
        ToggleMuteValue(muteMusicKey);
    }

    public static void ToggleSFXMute()
    {
        ToggleMuteValue(muteSFXKey);
    }

    /// <summary>
    /// A missing key means not muted; only a stored 1 means muted.
    /// </summary>
    private static bool GetMuteValue(string key)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return false;
        }

        return (PlayerPrefs.GetInt(key) == 1);
    }

    /// <summary>
    /// Anything other than a stored 1, including a missing key, toggles to muted.
    /// </summary>
    private static void ToggleMuteValue(string key)
    {
        if (PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 1)
        {
            PlayerPrefs.SetInt(key,0);
        }
        else
        {
            PlayerPrefs.SetInt(key,1);
        }
    }

    public static void RemoveAdsBought()
    {
        PlayerPrefs.SetInt(removeAdsKey, 1);
    }

    /// <summary>
    /// As with the tutorial flag, the presence of the key alone marks ads as removed.
    /// </summary>
    public static bool AreAdsRemoved()
    {
        return PlayerPrefs.HasKey(removeAdsKey);
    }

    /// <summary>
    /// Returns null when no time was ever saved; otherwise parses the text that SetFreeMoneyTime
    /// wrote with DateTime.ToString.
    /// </summary>
    public static DateTime? GetFreeMoneyTime()
    {
        if (!PlayerPrefs.HasKey(freeMoneyTimeKey))
        {
            return null;
        }
        DateTime time = DateTime.Parse(PlayerPrefs.GetString(freeMoneyTimeKey));
        return time;
    }

    public static void SetFreeMoneyTime(DateTime time)
    {
        PlayerPrefs.SetString(freeMoneyTimeKey, time.ToString());
    }

    /// <summary>
    /// Rounds the time to whole seconds before adding, e.g. 2.6 becomes 3, and returns the new
    /// total; the first call just stores the rounded value.
    /// </summary>
    public static int AddGameTime(float seconds)
    {
        int intSeconds = (int)Mathf.Round(seconds);

        if (!PlayerPrefs.HasKey(gameTimeKey))
        {
            PlayerPrefs.SetInt(gameTimeKey, intSeconds);
            return intSeconds;
        }

        int gameSeconds = PlayerPrefs.GetInt(gameTimeKey) + intSeconds;
        PlayerPrefs.SetInt(gameTimeKey, gameSeconds);

        return gameSeconds;
    }
}
