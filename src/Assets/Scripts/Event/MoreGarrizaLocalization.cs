/*
 * Translates its own label and breaks it into two lines at a language-specific split character,
 * then forces a fixed font size when the default font is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGarrizaLocalization : TranslatableElement
{
    Text text;
    public int defaultFontSize = 110;

    protected override void Awake()
    {
        // The Text must be fetched before base.Awake, because the base class calls UpdateContent,
        // which reads it.
        text = GetComponent<Text>();
        base.Awake();
    }

    public override void UpdateContent()
    {
        TranslateUIText(text, text.text);

        string lineOne = null;
        string lineTwo = null;

        char splitChar = ' ';
        // For Japanese the first split character is skipped, and the break happens at its second
        // occurrence.
        bool elongatedMoreGarriza = false;

        if (TranslationManager.Instance.language == "zh-CN")
        {
            splitChar = 'o';
        }
        else if (TranslationManager.Instance.language == "ja")
        {
            splitChar = 'の';
            elongatedMoreGarriza = true;
        }
        else if (TranslationManager.Instance.language == "ru")
        {
            splitChar = 'ы';
        }
        else if (TranslationManager.Instance.language == "ko")
        {
            splitChar = '은';
        }


        for (int i = 0; i < text.text.Length; i++)
        {
            if (text.text[i].Equals(splitChar))
            {
                if (elongatedMoreGarriza)
                {
                    elongatedMoreGarriza = false;
                }
                else
                {
                    // A space is dropped at the break, so "Hello World" gives "Hello" and "World".
                    // Any other split character stays at the end of the first line.
                    int firstIndex = splitChar.Equals(' ') ? i : i + 1;
                    lineOne = text.text.Substring(0, firstIndex);
                    int secondIndex = i + 1;
                    if (splitChar.Equals('ы') || splitChar.Equals('은')) secondIndex = i + 2; // for reasons unknown, the splitter char takes up two characters in the russian word instead of one
                    lineTwo = text.text.Substring(secondIndex);
                    break;
                }
            }
        }

        // If the split character never occurs, the translated text stays on one line.
        if (lineOne != null)
        {
            text.text = lineOne + "\n" + lineTwo;
        }

        // This overrides the size that TranslateUIText set.
        if (TranslationManager.IsDefaultFontInUse)
        {
            text.fontSize = defaultFontSize;
        }
    }
}
