/*
 * Base for UI elements that translate themselves. UpdateContent runs on Awake, and TranslateUIText
 * sets a text's translated string, font and scaled size.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class TranslatableElement : MonoBehaviour
{
    Dictionary<Text, int> textFontSizes;

    public abstract void UpdateContent();

    protected virtual void Awake()
    {
        UpdateContent();
    }

    protected virtual void TranslateUIText(Text text, string content)
    {
        if (textFontSizes == null)
        {
            textFontSizes = new Dictionary<Text, int>();
        }

        if (!textFontSizes.ContainsKey(text))
        {
            // Only the first size seen is stored, so repeated translations scale from the original
            // size rather than from an already adjusted one.
            textFontSizes[text] = text.fontSize;
        }

        text.text = TranslationManager.GetTranslation(content);
        text.font = TranslationManager.Font;
        text.fontSize = TranslationManager.GetFontSize(textFontSizes[text]);
    }
}
