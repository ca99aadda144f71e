/*
 * Single-method contract that starts a login and takes no arguments.
 */
namespace Assets.Scripts.Ui.Screens.Login
{
    public interface ILoginAction
    {
        void Login();
    }
}
