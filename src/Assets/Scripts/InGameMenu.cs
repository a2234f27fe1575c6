/*
 * Closes the pause menu, restores the time scale that PauseButton saved, and unpauses the Saw
 * Chaser-tagged SawChaser.
 */
using UnityEngine;

public class InGameMenu : MonoBehaviour
{
    public float timeScaleBeforePause = 1;

    public void ResumeGame()
    {
        gameObject.SetActive(false);
        Time.timeScale = timeScaleBeforePause;
        GameObject.FindGameObjectWithTag("Saw Chaser").GetComponent<SawChaser>().Unpause();
    }
}
