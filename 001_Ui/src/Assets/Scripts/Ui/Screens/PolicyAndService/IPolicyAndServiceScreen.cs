/*
 * Policy and service form view: shows or hides a separate error for username, age and gender,
 * enables the confirm button and moves to the next screen.
 */
using Assets.Scripts.Ui.Base;

namespace Assets.Scripts.Ui.Screens.PolicyAndService
{
    public interface IPolicyAndServiceScreen : BaseViewContract
    {
        void NextScreen();
        void ShowErrorUsername();
        void HideErrorUsername();
        void ShowErrorAge();
        void HideErrorAge();
        void ShowErrorGender();
        void HideErrorGender();
        void SetConfirmButtonEnabled(bool enabled);
    }
}
