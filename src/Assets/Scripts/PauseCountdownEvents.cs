/*
 * Shows each countdown value in a text and resumes the game through the in-game menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseCountdownEvents : MonoBehaviour {

    public Text text;
    public InGameMenu inGameMenu;

	public void Countdown (int countdownValue)
    {
        text.text = countdownValue.ToString();
	}

    public void ResumeGame()
    {
        inGameMenu.ResumeGame();
    }
}
