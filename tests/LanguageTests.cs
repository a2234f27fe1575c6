/*
 * Tests the translation path. A language button cycles through its flags, saves the choice and
 * refreshes the flag, text, font and size of every element registered with it. The localization
 * components split a text over two lines and size it for the loaded language. Each test builds its
 * objects directly and drives them without any scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : EngineTest
{
    [Fact]
    public void ChangingLanguageSavesItAndUpdatesFlagTextsAndFonts()
    {
        // Two separate sprite objects, so Assert.Same can tell which flag the button shows.
        Sprite japaneseFlag = new Sprite(), englishFlag = new Sprite();
        InfiniteLanguageButton button = null;
        ShrineBuyInfo info = null;
        Engine.Build(() =>
        {
            info = Make<ShrineBuyInfo>("Buy Info");
            info.prizeNameText = Make<Text>("Prize", info.gameObject);
            info.infoText = Make<Text>("Info", info.gameObject);
            // The starting size, so the later check for 40 shows that the language change set it.
            info.infoText.fontSize = 50;
            info.animator = info.gameObject.AddComponent<Animator>();
            button = Make<InfiniteLanguageButton>("Language Button");
            button.flagImage = button.gameObject.AddComponent<Image>();
            button.flags = new[]
            {
                new LanguageAndSprite { language = "ja", sprite = japaneseFlag },
                new LanguageAndSprite { language = "en", sprite = englishFlag }
            };
            // Registering the shop info with the button is what lets the checks after
            // ChangeLanguage see its texts refresh.
            button.translatableElements = new TranslatableElement[] { info };
        });
        // One frame lets the components start, so the button shows English, its first language,
        // before anything changes.
        Engine.Frame();
        info.Activate("Shadow Bug", 2);
        Assert.Same(englishFlag, button.flagImage.sprite);
        Assert.Equal("Level 2", info.infoText.text);

        // English is the last entry in flags, so the change wraps around to Japanese, the first.
        button.ChangeLanguage();

        Assert.Same(japaneseFlag, button.flagImage.sprite);
        Assert.Equal("シャドウバグ", info.prizeNameText.text);
        Assert.Equal("レベル 2", info.infoText.text);
        Assert.Equal("CJK", info.infoText.font.name);
        Assert.Equal(40, info.infoText.fontSize);
        // After quitting and resetting the engine, the manager still reports Japanese, read back
        // from the saved PlayerPrefs.
        Engine.Quit();
        Engine.Reset();
        Assert.Equal("ja", TranslationManager.Instance.language);
    }

    /// <summary>
    /// The localization component T is added last, so it meets the text and size already set.
    /// </summary>
    static Text Translated<T>(string content, int fontSize = 100) where T : TranslatableElement
    {
        Text text = Make<Text>(content);
        text.text = content;
        text.fontSize = fontSize;
        text.gameObject.AddComponent<T>();
        return text;
    }

    [Fact]
    public void TextsSplitInTwoLinesWithTheLanguagesSizes()
    {
        // In English the text only breaks at its space.
        Assert.Equal("More\nGarriza", Translated<MoreGarrizaLocalization>("More Garriza").text);
        Text removeAds = Translated<RemoveAdsLocalization>("Remove Ads");
        Assert.Equal("Remove\nAds", removeAds.text);
        // Remove Ads also gets an English size of 110, up from 100.
        Assert.Equal(110, removeAds.fontSize);
        // A key with no translation comes back unchanged.
        Assert.Equal("Missing Key", TranslationManager.GetTranslation("Missing Key"));

        TranslationManager.Instance.ChangeLanguage("ja");
        Text moreGarriza = Translated<MoreGarrizaLocalization>("More Garriza");
        Assert.Equal("その他の\nガリッツァのゲーム", moreGarriza.text);
        Assert.Equal(80, moreGarriza.fontSize);

        // In Russian the break falls before the last word, not at every space.
        TranslationManager.Instance.ChangeLanguage("ru");
        Assert.Equal("Другие игры\nGarriza", Translated<MoreGarrizaLocalization>("More Garriza").text);
    }
}
