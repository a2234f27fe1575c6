/*
 * Development panel that edits saved progress. It can unlock every character, set money from a
 * slider, or wipe all PlayerPrefs, and each of these then reloads the active scene by build index
 * so the scene starts again from the stored values.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InfiniteDevelopmentMenu : MonoBehaviour {

    public Text moneyText;
    public Slider slider;
    public CharacterSelector characterSelector;

    public void UnlockAllCharacters()
    {
        for (int i = 0; i < characterSelector.characters.Count; i++)
        {
            InfiniteDataManager.SkinReceived(characterSelector.characters[i].name);
        }
        Restart();
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void SetMoney()
    {
        // The slider's float is truncated to an int, so 250.7 is saved as 250.
        InfiniteDataManager.SetMoneyAmount((int)slider.value);
        Restart();
    }

    public void RefreshTextValue()
    {
        moneyText.text = slider.value.ToString();
    }

    public void ClearData()
    {
        PlayerPrefs.DeleteAll();

        PlayerPrefs.Save();

        Restart();
    }

    void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
