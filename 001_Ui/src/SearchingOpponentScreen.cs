/*
 * Unity view for the opponent search. On Start it builds its presenter from the application
 * context and attaches to it, which starts the match straight away. The presenter then calls one
 * of the three navigation methods, and each one shows its target screen and closes this one
 * through CloseUI. OnBackPressed always returns true, and the presenter is detached when this
 * object is destroyed.
 */
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Screens.SearchingOpponent;

public class SearchingOpponentScreen : 
    BaseUIScreen<ISearchingOpponentView>, ISearchingOpponentView
{
    private float _elapsedTime;
    private SearchingOpponentPresenter _presenter;

    private void Start()
    {
        base.Start();
        var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
        var startMatchUseCase = applicationComponent.GetStartMatchUseCase();
        var userRepository = applicationComponent.GetUserRepository();
        var playerEnergyRepository = applicationComponent.GetPlayerEnergyRepository();

        _presenter = new SearchingOpponentPresenter(
            startMatchUseCase, 
            userRepository,
            playerEnergyRepository);
        
        _presenter.AttachView(this);
    }

    public void GoToGameplayScreen()
    {
        UiManager.ShowScreen("GameplayScreen", true);
        Clear();
    }

    public void GoToMainScreen()
    {
        // The main-screen path shows the dock and the top bar, while the splash path below hides
        // both.
        UiManager.ShowMainScreenWithDock();
        UiManager.ShowTopBar();
        Clear();
    }

    public void GoToSplashScreen()
    {
        UiManager.ShowScreen("SplashScreen", true);
        UiManager.HideDock();
        UiManager.HideTopBar();
        Clear();
    }

    private void OnDestroy()
    {
        _presenter.DetachView();
    }

    public override bool OnBackPressed()
    {
        return true;
    }

    private void Clear()
    {
        CloseUI();
    }
}
