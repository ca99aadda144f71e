/*
 * View for the login screen. Start creates its presenter and attaches itself to it, and presses on
 * the confirm button are forwarded to the presenter's Login.
 */
using Assets.Scripts.Ui.Screens.Base;
using UnityEngine.UI;

namespace Assets.Scripts.Ui.Screens.Login
{
    public class LoginScreen : BaseUIScreen<ILoginScreen>, ILoginScreen
    {
        private LoginPresenter _loginPresenter;
        public InputField UserName;
        public Button ConfirmUserNameButton;

        private void Start()
        {
            // The listener reads _loginPresenter only when a click arrives, which is after Start
            // has assigned it.
            ConfirmUserNameButton.onClick.AddListener(this.OnLoginPressed);
            _loginPresenter = new LoginPresenter();
            _loginPresenter.AttachView(this);
        }

        public void OnLoginPressed()
        {
            _loginPresenter.Login();
        }
    }
}
