/*
 * Cycles the game language through a fixed list of flags. Start shows the flag for the current
 * language, and each press moves to the next entry, wrapping to the first. The new language is
 * saved and applied before the listed translatable elements refresh, so they read the new
 * language.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class InfiniteLanguageButton : MonoBehaviour {

    public LanguageAndSprite[] flags;
    public Image flagImage;
    int flagIndex;
    public TranslatableElement[] translatableElements;

	// Use this for initialization
	void Start () {
        // If no entry matches the current language, flagIndex keeps its default of 0 and the first
        // flag is shown.
        for (int i = 0; i < flags.Length; i++)
        {
            if (flags[i].language == TranslationManager.Instance.language)
            {
                flagIndex = i;
                break;
            }
        }

        ApplyFlag();
	}

    public void ChangeLanguage()
    {
        flagIndex++;

        if (flagIndex >= flags.Length) flagIndex = 0;

        DataManager.SetLanguage(flags[flagIndex].language);
        TranslationManager.Instance.ChangeLanguage(flags[flagIndex].language);

        ApplyFlag();

        for (int i = 0; i < translatableElements.Length; i++)
        {
            translatableElements[i].UpdateContent();
        }
    }

    void ApplyFlag()
    {
        flagImage.sprite = flags[flagIndex].sprite;
    }

}
