/*
 * Drives the splash screen's visuals and navigation for SplashPresenter. Start pulls the UI
 * camera, canvas, sound manager and application proxy from the application component, then builds
 * the presenter. The presenter at once calls back into this view to show the empty cover, then the
 * first splash and the application splash, and later an error pop-up or the next screen. The
 * cameras and canvas are shared with the rest of the UI, so the splash methods switch them on and
 * off rather than owning them.
 */
using Assets.Scripts.Ui;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Screens.Splash;
using Garvotor.Logger;
using Injection.Components;
using Proxy;
using Sound;
using Ui.Screens.Splash;
using Ui.Widgets;
using UnityEngine;
using UnityEngine.UI;
using Utils.Subscriber;

public class SplashScreen : BaseUIScreen<ISplashScreen>, ISplashScreen, BaseViewContract
{
    private const string ForceUpdatePopUpTitleLocalizationTemplateKey = "TID_client_version_error_title";
    private const string ForceUpdatePopUpBodyLocalizationTemplateKey = "TID_update_app";
    private const string ErrorPopUpTitleLocalizationTemplateKey = "TID_oops";
    private const string ErrorPopUpBodyLocalizationTemplateKey = "TID_unknown_error";

    private const string PopUpAcceptLocalizationTemplateKey = "TID_accept";

    [SerializeField] private SplashDuration _splashDuration;

    public Button DebugButton;
    public GameObject GarvotorSplash;
    public GameObject EmptyCover;
    public Camera SplashCamera;
    private SplashPresenter _splashPresenter;
    private ISoundManager _soundFxManager;
    private Camera _uiCamera;
    private Canvas _uiCanvas;
    private IApplication _application;

    private void Start()
    {
        base.Start();
        IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
        _uiCamera = applicationComponent.GetUiCamera();
        _uiCanvas = applicationComponent.GetCanvas();
        _application = applicationComponent.GetApplicationProxy();
        _soundFxManager = applicationComponent.GetSoundFxManager();
        // Must stay after the field assignments. InitializePresenter runs ViewStarted at once, and
        // the splash callbacks it starts use _uiCamera, _uiCanvas and _soundFxManager.
        _splashPresenter = InitializePresenter(applicationComponent);
        // Hides the debug button and drops its listeners, so it can't be reached from this screen.
        SetDebugMode();
    }

    private void OnDestroy()
    {
        // Releases this view from the presenter when the screen object is destroyed.
        _splashPresenter.DetachView();
    }

    private void SetDebugMode()
    {
        DebugButton.onClick.RemoveAllListeners();
        DebugButton.gameObject.SetActive(false);
    }

    public override int GetOrder()
    {
        return 50;
    }

    /// <summary>
    /// Back on the splash quits the application and reports true to the caller.
    /// </summary>
    public override bool OnBackPressed()
    {
        _application.Quit();
        return true;
    }

    private void ShowDebugScreen()
    {
        UiManager.ShowScreen("DebugScreen", true);
        CloseUI();
    }

    public void GoToMainScreen()
    {
        // The dock and top bar are shown before the main screen opens; the searching-opponent path
        // leaves them out.
        ShowDock();
        ShowTopBar();
        NextScreen(AppScreens.MainScreen);
    }

    public void GoToSearchingOpponentScreen()
    {
        NextScreen("SearchingOpponentScreen");
    }

    public void ShowDock()
    {
        UiManager.ShowDock();
    }

    public void ShowTopBar()
    {
        UiManager.ShowTopBar();
    }

    public void ShowForceUpdatePopUp()
    {
        // Same builder chain as ShowErrorPopUp but with the version-error texts; accepting runs
        // OnForceUpdatePopUpAccepted instead of quitting.
        BuildErrorPopUp()
            .SetTitleKey(ForceUpdatePopUpTitleLocalizationTemplateKey)
            .SetBodyKey(ForceUpdatePopUpBodyLocalizationTemplateKey)
            .SetAcceptButtonKey(PopUpAcceptLocalizationTemplateKey)
            .SetAcceptAction(OnForceUpdatePopUpAccepted);
    }

    public void ShowErrorPopUp()
    {
        BuildErrorPopUp()
            .SetTitleKey(ErrorPopUpTitleLocalizationTemplateKey)
            .SetBodyKey(ErrorPopUpBodyLocalizationTemplateKey)
            .SetAcceptButtonKey(PopUpAcceptLocalizationTemplateKey)
            .SetAcceptAction(OnErrorPopUpAccepted);
    }

    /// <summary>
    /// Shared base of both error pop-ups: the sad illustration and no title icon. Callers add the
    /// texts and the accept action.
    /// </summary>
    private GenericPopUpView BuildErrorPopUp()
    {
        GenericPopUpView genericPopUpView = UiManager.BuildGenericPopUp()
            .SetIlustration("PopupIlustrations/sadMark")
            .SetTitleIconEnabled(false);
        return genericPopUpView;
    }

    public void ShowGarvotorSplash()
    {
        // The first splash plays its own fanfare with the splash camera in front.
        // ShowApplicationSplash passes false and the other fanfare, which hands the view back to
        // the UI camera.
        ShowGarvotorSplash(true, SoundsId.GarvotorFanfare);
    }

    public void ShowApplicationSplash()
    {
        ShowGarvotorSplash(false, SoundsId.SplashFanfare);
    }

    public void ShowEmptyScreen()
    {
        // Only the cover shows here, through the splash camera; the UI camera is left as it was.
        GarvotorSplash.SetActive(false);
        EmptyCover.SetActive(true);
        SplashCamera.enabled = true;
    }

    private void ShowGarvotorSplash(bool show, SoundsId soundToPlay)
    {
        _soundFxManager.Play(soundToPlay);
        ShowGarvotorSplash(show);
    }

    private void ShowGarvotorSplash(bool show)
    {
        // The two cameras are set as opposites: show true turns the splash camera on and the UI
        // camera off, and false does the reverse. The empty cover is hidden in both cases.
        _uiCanvas.renderMode = RenderMode.ScreenSpaceCamera;
        _uiCamera.enabled = !show;
        SplashCamera.enabled = show;
        GarvotorSplash.SetActive(show);
        EmptyCover.SetActive(false);
    }

    private void NextScreen(string nextScreen)
    {
        // Opens the target screen before closing this one.
        UiManager.ShowScreen(nextScreen, true);
        CloseUI();
    }

    private SplashPresenter InitializePresenter(IApplicationComponent applicationComponent)
    {
        SplashPresenter splashPresenter = new SplashPresenter(applicationComponent.GetCardDefinitionRepository(),
            applicationComponent.GetGameSettingsRepository(), applicationComponent.GetSpawnStrategyRepository(),
            applicationComponent.GetPlayerCardCollectionApi(), applicationComponent.GetPlayerRepository(),
            applicationComponent.GetEntityFactory(), applicationComponent.GetArenaRepository(),
            applicationComponent.GetAmplitudeEventLogger(), applicationComponent.GetDeplyStrategyResolver(),
            applicationComponent.GetCardLevelUpDefinitionRepository(), applicationComponent.GetTutorialManager(),
            applicationComponent.GetVersionRepository(), applicationComponent.GetNotificationInitializer(),
            applicationComponent.GetContexts(), _splashDuration, applicationComponent.GetSoundRepository(),
            applicationComponent.GetUIManager(), applicationComponent.GetUserLoginService(),
            applicationComponent.GetApplicationProxy(), applicationComponent.GetUnitLevelStatsRepository(),
            applicationComponent.GetSelectedLevelRepository(), applicationComponent.GetPlayerCardCollectionRepository(),
            applicationComponent.GetDeckRepository(), applicationComponent.GetPlayerEnergyRepository());

        // AttachView must come before ViewStarted, because ViewStarted immediately calls
        // GetView().ShowEmptyScreen().
        splashPresenter.AttachView(this);
        splashPresenter.ViewStarted();
        return splashPresenter;
    }

    private void OnErrorPopUpAccepted()
    {
        // Accepting the generic error pop-up closes the application.
        _application.Quit();
    }

    private void OnForceUpdatePopUpAccepted()
    {
        DLog.Error("Configure store!");
        UnityEngine.Application.OpenURL("market://details?id=com.example.game");
    }

    /// <summary>
    /// Explicit interface member that forwards to the inherited GetUiResolution.
    /// </summary>
    IRxHttpResolution BaseViewContract.GetUiResolution()
    {
        return GetUiResolution();
    }
}
