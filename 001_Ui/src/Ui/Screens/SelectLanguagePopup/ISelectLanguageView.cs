/*
 * Contract for a language-picking pop-up: it is given the full list, marks one as selected and can
 * close. The delegate lets callers receive the chosen model.
 */
using Assets.Scripts.Ui.Base;
using Ui.Models;

namespace Ui.Screens.SelectLanguagePopup
{
    public delegate void LanguageSelectedHandler(LanguageModel model);

    public interface ISelectLanguageView : BaseViewContract
    {
        void SetAvailableLanguages(LanguageModel[] languages);
        void SetSelectedLanguage(LanguageModel selectedLanguage);
        void ClosePopUp();
    }
}
