/*
 * Translates its own label and splits it into two lines at the first space, dropping the space. A
 * label without a space stays on one line.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveAdsLocalization : TranslatableElement
{
    Text text;
    public int defaultFontSize = 110;

    protected override void Awake()
    {
        // Fetched before base.Awake, because that calls UpdateContent, which uses this Text.
        text = GetComponent<Text>();
        base.Awake();
    }

    public override void UpdateContent()
    {
        TranslateUIText(text, text.text);

        string lineOne = null;
        string lineTwo = null;

        for (int i = 0; i < text.text.Length; i++)
        {
            if (text.text[i].Equals(' '))
            {
                int firstIndex = i;
                lineOne = text.text.Substring(0, firstIndex);
                int secondIndex = i + 1;
                lineTwo = text.text.Substring(secondIndex);
                break;
            }
        }

        if (lineOne != null)
        {
            text.text = lineOne + "\n" + lineTwo;
        }

        // Replaces the size that TranslateUIText chose whenever the default font is active.
        if (TranslationManager.IsDefaultFontInUse)
        {
            text.fontSize = defaultFontSize;
        }
    }
}
