/*
 * Keeps the SmartLocalization language and its font together in one object that lives across
 * scenes. ChangeLanguage switches LanguageManager, loads from Resources/Fonts the font the
 * language names or Default, and reads the size scale. Static members translate keys and hand out
 * the font, whether it is the default, and scaled sizes, each creating the instance on first use.
 */
using SmartLocalization;
using UnityEngine;

public class TranslationManager : MonoBehaviour
{
    static TranslationManager instance;

    static string fontFolder = "Fonts/";
    static string defaultFontName = "Default";
    // The language file names the font its language needs and the scale of its sizes.
    static string fontKey = "Font";
    static string fontScaleKey = "Font Scale";

    public string language;

    Font font;
    bool defaultFont;
    float fontScale;

    // Kept across scenes; made at first use, in the saved language.
    public static TranslationManager Instance
    {
        get
        {
            if (!instance)
            {
                instance = new GameObject("Translation Manager").AddComponent<TranslationManager>();
                DontDestroyOnLoad(instance.gameObject);
                instance.ChangeLanguage(DataManager.GetLanguage());
            }
            return instance;
        }
    }

    public void ChangeLanguage(string newLanguage)
    {
        language = newLanguage;
        LanguageManager.Instance.ChangeLanguage(language);

        string fontName = LanguageManager.Instance.GetTextValue(fontKey);
        defaultFont = (fontName == null);
        font = Resources.Load<Font>(fontFolder + (defaultFont ? defaultFontName : fontName));

        string scale = LanguageManager.Instance.GetTextValue(fontScaleKey);
        // A missing entry leaves sizes unscaled. The invariant culture makes "1.25" parse the same
        // whatever the device's number format.
        fontScale = (scale == null) ? 1 : float.Parse(scale, System.Globalization.CultureInfo.InvariantCulture);
    }

    // A key with no translation comes back as itself.
    public static string GetTranslation(string key)
    {
        return Instance.Translate(key);
    }

    string Translate(string key)
    {
        return LanguageManager.Instance.GetTextValue(key) ?? key;
    }

    public static Font Font
    {
        get { return Instance.font; }
    }

    public static bool IsDefaultFontInUse
    {
        get { return Instance.defaultFont; }
    }

    public static int GetFontSize(int size)
    {
        // Scale 1.25 turns 20 into 25; halves round to even, so 21 at scale .5 (10.5) gives 10.
        return Mathf.RoundToInt(size * Instance.fontScale);
    }
}
