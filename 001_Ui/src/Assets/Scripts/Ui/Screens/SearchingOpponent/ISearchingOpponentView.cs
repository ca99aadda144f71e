/*
 * Opponent search view that can navigate to gameplay, main or splash screen.
 */
using Assets.Scripts.Ui.Base;

namespace Assets.Scripts.Ui.Screens.SearchingOpponent
{
    public interface ISearchingOpponentView : BaseViewContract
    {
        void GoToGameplayScreen();
        void GoToMainScreen();
        void GoToSplashScreen();
    }
}
