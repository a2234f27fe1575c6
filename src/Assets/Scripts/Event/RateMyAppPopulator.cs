/*
 * Fills the rating prompt's title, question and three button labels with translations of the keys
 * in its settings, then asks for a review, so the prompt appears already translated.
 */
using SmartLocalization;
using UnityEngine;
using VoxelBusters.NativePlugins;

public class RateMyAppPopulator : MonoBehaviour {


    // Use this for initialization
    void Start () {
        RateMyApp rateMyApp = GetComponent<RateMyApp>();
        rateMyApp.titleText = TranslationManager.GetTranslation(rateMyApp.RateSettings.Title);
        rateMyApp.questionText = TranslationManager.GetTranslation(rateMyApp.RateSettings.Message);
        rateMyApp.PopulateButtonList(
            TranslationManager.GetTranslation(rateMyApp.RateSettings.RateItButtonText),
            TranslationManager.GetTranslation(rateMyApp.RateSettings.RemindMeLaterButtonText),
            TranslationManager.GetTranslation(rateMyApp.RateSettings.DontAskButtonText)
            );

        rateMyApp.AskForReview();
    }

}
