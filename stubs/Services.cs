// Stand-ins for the services the game reports to and the device features it calls; each keeps what it was
// asked so that a run can be checked:
// Unity Ads (UnityEngine.Advertisements), Unity Analytics (UnityEngine.Analytics), Google Play Games
// (GooglePlayGames), Game Center (UnityEngine.SocialPlatforms.GameCenter), Voxel Busters Native Plugins
// (VoxelBusters.NativePlugins: share sheet, rating dialog) and FMOD Studio (FMODUnity, FMOD.Studio).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    // The ad service: always ready; each ad shown is counted.
    public static class Advertisement
    {
        public static int shows;
        public static bool isSupported { get { return true; } }

        public static bool IsReady() { return true; }

        public static void Show() { shows++; }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> events = new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static AnalyticsResult CustomEvent(string name, IDictionary<string, object> data)
        {
            events.Add(new KeyValuePair<string, IDictionary<string, object>>(name, data));
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public static class GameCenterPlatform
    {
        public static string shownLeaderboard;

        public static void ShowDefaultAchievementCompletionBanner(bool value)
        {
        }

        public static void ShowLeaderboardUI(string leaderboardId, TimeScope timeScope) { shownLeaderboard = leaderboardId; }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }
        public string shownLeaderboard;

        public static void Activate() { Instance = Instance ?? new PlayGamesPlatform(); }

        public void ShowLeaderboardUI(string leaderboardId) { shownLeaderboard = leaderboardId; }

        internal static void Reset() { Instance = null; }
    }
}

namespace VoxelBusters.NativePlugins
{
    public enum eShareResult { CLOSED }

    public class ShareSheet
    {
        public bool screenShotAttached;

        public void AttachScreenShot() { screenShotAttached = true; }
    }

    public static class NPBinding
    {
        public static readonly UIBinding UI = new UIBinding();
        public static readonly SharingBinding Sharing = new SharingBinding();

        public class UIBinding
        {
            public void SetPopoverPointAtLastTouchPosition()
            {
            }
        }

        // The device's share sheet: shown, and closed at once, as no one is there to share.
        public class SharingBinding
        {
            public ShareSheet lastSheet;

            public void ShowView(ShareSheet sheet, Action<eShareResult> onCompletion)
            {
                lastSheet = sheet;
                onCompletion(eShareResult.CLOSED);
            }
        }
    }

    public class RateMyAppSettings
    {
        public string Title, Message, RateItButtonText, RemindMeLaterButtonText, DontAskButtonText;
    }

    // The device's rating dialog: keeps its texts and whether the review was asked for.
    public class RateMyApp : MonoBehaviour
    {
        public string titleText, questionText;
        public string[] buttons;
        public bool reviewAsked;
        public RateMyAppSettings RateSettings = new RateMyAppSettings();

        public void PopulateButtonList(params string[] buttonTexts) { buttons = buttonTexts; }

        public void AskForReview() { reviewAsked = true; }
    }
}

namespace FMOD.Studio
{
    public class Bus
    {
        public bool muted;

        public void setMute(bool mute) { muted = mute; }

        public void getMute(out bool mute) { mute = muted; }
    }
}

namespace FMODUnity
{
    // The audio engine: keeps the events played, in order, and the buses' mutes.
    public static class RuntimeManager
    {
        public static readonly List<string> played = new List<string>();
        static readonly Dictionary<string, FMOD.Studio.Bus> buses = new Dictionary<string, FMOD.Studio.Bus>();

        public static void PlayOneShot(string path) { played.Add(path); }

        public static void PlayOneShotAttached(string path, GameObject gameObject) { played.Add(path); }

        public static FMOD.Studio.Bus GetBus(string path)
        {
            FMOD.Studio.Bus bus;
            if (!buses.TryGetValue(path, out bus)) buses[path] = bus = new FMOD.Studio.Bus();
            return bus;
        }

        internal static void Reset()
        {
            played.Clear();
            buses.Clear();
        }
    }
}
