/*
 * Unity screen for battle cheats, wiring its buttons to a BattleCheatPresenter. Start fetches the
 * contexts, creates the presenter, attaches this view and registers click listeners. Each click
 * forwards to one presenter method, and ShowCheats is the presenter's way back to change the
 * panel's visibility. OnDestroy detaches the presenter.
 */
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using UnityEngine;
using UnityEngine.UI;
using Utils.Subscriber;

namespace Ui.Screens.Battle.Cheats
{
    public class BattleCheatScreen : BaseUIScreen<IBattleCheatScreen>, IBattleCheatScreen, BaseViewContract
    {
      
        /// <summary>
        /// Kept outside _cheatButtons, so it stays usable while the cheat buttons are hidden.
        /// </summary>
        [SerializeField] private Button _toggleCheatsButton;

        [SerializeField] private Button _winButton;
        [SerializeField] private Button _loseButton;
        [SerializeField] private Button _killBossButton;
        [SerializeField] private Transform _cheatButtons;

        private BattleCheatPresenter _presenter;

        /// <summary>
        /// The presenter is attached before listeners are added, so the panel is already hidden by
        /// the time any button can trigger a handler.
        /// </summary>
        public new void Start()
        {
            Contexts contexts = ApplicationContext.Get().GetApplicationComponent().GetContexts();
            
            _presenter = new BattleCheatPresenter(contexts);
            _presenter.AttachView(this);
            
            _toggleCheatsButton.onClick.AddListener(OnToggleClicked);
            
            _winButton.onClick.AddListener(OnWinButtonClicked);
            _loseButton.onClick.AddListener(OnLoseButtonClicked);
            _killBossButton.onClick.AddListener(OnKillBossButtonClicked);
        }

        private void OnKillBossButtonClicked()
        {
            _presenter.OnKillBoss();
        }

        private void OnToggleClicked()
        {
            _presenter.ToggleCheats();
        }

        private void OnWinButtonClicked()
        {
            _presenter.OnWin();
        }

        private void OnLoseButtonClicked()
        {
            _presenter.OnLose();
        }

        /// <summary>
        /// Detaches the presenter when Unity destroys this component.
        /// </summary>
        public void OnDestroy()
        {
            _presenter.DetachView();
        }

        /// <summary>
        /// Only the container holding the cheat buttons is switched on or off.
        /// </summary>
        public void ShowCheats(bool show)
        {
            _cheatButtons.gameObject.SetActive(show);
        }
        
        /// <summary>
        /// Explicit interface implementation that forwards to the base class's GetUiResolution.
        /// </summary>
        IRxHttpResolution BaseViewContract.GetUiResolution()
        {
            return GetUiResolution();
        }
    }
}
