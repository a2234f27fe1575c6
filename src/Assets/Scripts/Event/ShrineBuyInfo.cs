/*
 * Shows the name of a summoned prize and either a summoned message or its level.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class ShrineBuyInfo : TranslatableElement
{
    public Text prizeNameText;
    public Text infoText;

    public Animator animator;
    string currentPrize;
    int level;

    public void Activate(string prizeName, int newLevel)
    {
        level = newLevel;
        currentPrize = prizeName;

        UpdateContent();

        animator.SetBool("Visible", true);
    }

    public void Deactivate()
    {
        animator.SetBool("Visible", false);
    }

    public override void UpdateContent()
    {
        TranslateUIText(prizeNameText, currentPrize);

        // A level of 1 or less, including the default 0 before Activate, picks the Summoned key.
        // Level 3 shows the Level text followed by " 3".
        bool newCharacter = (level <= 1);

        string key = newCharacter ? "Summoned" : "Level";
        TranslateUIText(infoText, key);

        if (!newCharacter)
        {
            infoText.text += (" " + level);
        }
    }
}
