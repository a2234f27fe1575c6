/*
 * Pauses once: it saves the time scale into the menu, stops time, shows the menu and pauses the
 * SawChaser. Pressing it while the menu is open does nothing.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
    public InGameMenu inGameMenu;

    public void ActivateInGameMenu()
    {
        if (inGameMenu.gameObject.activeSelf) return;

        inGameMenu.timeScaleBeforePause = Time.timeScale;
        Time.timeScale = 0;
        inGameMenu.gameObject.SetActive(true);
        GameObject.FindGameObjectWithTag("Saw Chaser").GetComponent<SawChaser>().Pause();
    }
}
