/*
 * Presenter for the login screen, whose Login action only writes "Login" to the Unity log.
 */
using Assets.Scripts.Ui.Base;
using UnityEngine;

namespace Assets.Scripts.Ui.Screens.Login
{
    public class LoginPresenter : BasePresenter<ILoginScreen>, ILoginAction
    {

        public LoginPresenter()
        {
        }

        public void Login()
        {
            Debug.Log("Login");
        }
    }

}
