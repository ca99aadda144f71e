using Assets.Scripts.Injection.Module;
using Assets.Scripts.Localization;
using Configuration;
using Game;
using Injection.Components;
using Injection.Module;
using Ui.Base;
using UnityEngine;

/// <summary>
/// The scene's composition root. Its fields are the scene objects and assets the modules hand out;
/// in Awake it builds the application component, whose immediate providers start the services, so
/// every object that asks Get() from its own Awake or Start finds the component ready.
/// </summary>
public class ApplicationContext : MonoBehaviour
{
    private static ApplicationContext _instance;

    public UiManager UiManager;
    public Canvas UiCanvas;
    public Camera UiCamera;
    public GameController GameController;
    public LocalizationConfig LocalizationConfig = new LocalizationConfig();
    public ArenaConfigurationRepository ArenaConfigurationRepository;

    private IApplicationComponent _applicationComponent;

    /// <summary>
    /// The scene's instance, found on first use when asked before its Awake. It stays until another
    /// one wakes, so objects destroyed with the scene after it still reach the services they used.
    /// </summary>
    public static ApplicationContext Get()
    {
        if ((object) _instance == null)
        {
            _instance = FindObjectOfType<ApplicationContext>();
        }
        return _instance;
    }

    public IApplicationComponent GetApplicationComponent()
    {
        return _applicationComponent;
    }

    private void Awake()
    {
        _instance = this;
        _applicationComponent = new ApplicationComponent(new ApplicationModule(this), new MapperModule(),
            new ServiceModule(), new LocalizationModule(this), new RestClientModule(), new UiModule(),
            new AudioModule());
    }
}
