/*
 * Marks the tutorial passed, asks for music on the next start, loads the forest scene and blocks
 * input while it loads.
 */
using UnityEngine;

public class TutorialReplayHack : MonoBehaviour
{
    public string forestName = "Forest";
    GameObject eventSystem;

    private void Start()
    {
        eventSystem = GameObject.FindGameObjectWithTag("Event System");
    }

    public void EnterForest()
    {
        InfiniteDataManager.TutorialPassed();
        BackgroundRandomizer.ActivatePlayMusicOnStart();
        LoadingScreen.instance.Activate(forestName);
        eventSystem.SetActive(false);
    }
}
