/*
 * Opens the in-game menu when Escape is pressed or the application is paused, but only while the
 * player's ninja is alive.
 */
using UnityEngine;

public class PauseActivator : MonoBehaviour
{
    public PauseButton pauseButton;

    private Ninja ninja;

    void Start()
    {
        ninja = GameObject.FindGameObjectWithTag("Player").GetComponent<Ninja>();
    }

    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !ninja.Dead)
        {
            pauseButton.ActivateInGameMenu();
        }
    }

    void OnApplicationPause(bool paused)
    {
        if (paused && !ninja.Dead)
        {
            pauseButton.ActivateInGameMenu();
        }
    }
}
