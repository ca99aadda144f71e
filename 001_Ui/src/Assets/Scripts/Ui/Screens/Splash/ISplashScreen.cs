/*
 * Splash screen view: navigates to the main or opponent-search screen, shows dock, top bar,
 * force-update or error popups, one of two splashes, or an empty screen.
 */
using Assets.Scripts.Ui.Base;

namespace Assets.Scripts.Ui.Screens.Splash
{
    public interface ISplashScreen : BaseViewContract
    {
        void GoToMainScreen();
        void GoToSearchingOpponentScreen();
        void ShowDock();
        void ShowTopBar();
        void ShowForceUpdatePopUp();
        void ShowErrorPopUp();
        void ShowGarvotorSplash();
        void ShowApplicationSplash();
        void ShowEmptyScreen();
    }
}
