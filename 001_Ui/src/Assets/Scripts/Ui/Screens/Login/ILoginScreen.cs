/*
 * Login screen view with a handler for the login button press.
 */
using Assets.Scripts.Ui.Base;

namespace Assets.Scripts.Ui.Screens.Login
{
    public interface ILoginScreen : BaseViewContract
    {
        void OnLoginPressed();
    }
}
