/*
 * At startup, creates a social gateway object, applies the saved music and sound mute settings,
 * then loads the tutorial scene, or the menu scene once the tutorial is passed.
 */
using UnityEngine;

public class InfiniteStartScene : MonoBehaviour
{
    public string tutorialSceneName;
    public string menuSceneName;

    void Start()
    {
        GameObject go = new GameObject();
        go.name = "Social Gateway";
        go.AddComponent<InfiniteGooglePlayGateway>();

        // These toggle rather than set, so each runs only when the saved flag says muted.
        if (InfiniteDataManager.GetMusicMute())
        {
            SoundManager.ToggleMusic();
        }

        if (InfiniteDataManager.GetSFXMute())
        {
            SoundManager.ToggleSounds();
        }

        string level = InfiniteDataManager.IsTutorialPassed() ? menuSceneName : tutorialSceneName;
        LoadingScreen.instance.Activate(level);
    }
}
