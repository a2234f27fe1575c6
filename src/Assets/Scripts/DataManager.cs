/*
 * Stores the chosen language in PlayerPrefs; reading it gives "en" until one has been set.
 */
using UnityEngine;

public static class DataManager
{
    static string languageKey = "Language";

    public static void SetLanguage(string language)
    {
        PlayerPrefs.SetString(languageKey, language);
    }

    public static string GetLanguage()
    {
        return PlayerPrefs.GetString(languageKey, "en");
    }
}
