/*
 * One row in the language picker: it shows a language's localized name, toggles its highlight
 * background, and reports its language to the assigned handler when clicked. SetLanguage must run
 * before a click, or the handler receives null.
 */
using Ui.Models;
using UnityEngine;

namespace Ui.Screens.SelectLanguagePopup
{
public class LanguageItemView : MonoBehaviour
{
    public GameObject Background;
    public Assets.Scripts.Localization.TextLocalization LocalizedText;
    public LanguageSelectedHandler OnLanguageSelected;

    private LanguageModel _language;

    public void SetActive(bool isActive)
    {
        Background.SetActive(isActive);
    }

    public void SetLanguage(LanguageModel language)
    {
        LocalizedText.localizationId = language.LocalizationId;
        _language = language;
    }

    public void OnButtonClicked()
    {
        // A click does nothing when no handler is assigned.
        if (OnLanguageSelected != null)
        {
            OnLanguageSelected(_language);
        }
    }
}
}
