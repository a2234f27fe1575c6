// Stand-in for SmartLocalization's LanguageManager: reads the language files that ship in the game's
// Resources (SmartLocalizationLanguage/Language.<code>.json, a key to text map).
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager
    {
        static LanguageManager instance;
        Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager()); } }

        public void ChangeLanguage(string languageCode)
        {
            TextAsset file = Resources.Load<TextAsset>("SmartLocalizationLanguage/Language." + languageCode);
            texts = file ? JsonSerializer.Deserialize<Dictionary<string, string>>(file.text) : new Dictionary<string, string>();
        }

        // The text for the key in the loaded language, or null where it has none.
        public string GetTextValue(string key)
        {
            string value;
            return key != null && texts.TryGetValue(key, out value) ? value : null;
        }
    }
}
