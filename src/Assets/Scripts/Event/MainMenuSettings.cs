/*
 * Main menu actions: starting the tutorial blocks input and loads its scene through the loading
 * screen, while the other two methods open the social leaderboards or achievements.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuSettings : MonoBehaviour {

    public GameObject eventSystem;
    public string tutorialSceneName = "Tutorial";

    public void StartTutorial()
    {
        eventSystem.SetActive(false);
        LoadingScreen.instance.Activate(tutorialSceneName);
    }

    public void ShowLeaderboards()
    {
        InfiniteSocialGateway.Instance.ShowLeaderboardUI();
    }

    public void ShowAchievements()
    {
        InfiniteSocialGateway.Instance.ShowAchievementsUI();
    }

}
