/*
 * Unity screen that shows the reward roulette after a match, gets its own dependencies from the
 * application context, and acts as the presenter's view. The screen manager passes the match
 * result through SetData before Start, and Start forwards it to the presenter before calling
 * ViewStart. When the presenter hands over the prize observable, the screen arms the spin button
 * to spin the wheel to that prize and, separately, asks the presenter to grant it. When the spin
 * completes, it plays a sound, animates the top-bar coin counter up to the current total, and then
 * returns to the main screen with the dock.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Localization;
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Domain.Model;
using Domain.Model;
using Domain.Service;
using DG.Tweening;
using Game.Setup;
using Ui.Widgets.Roulette;
using UniRx;
using Reward;
using Sound;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Ui.Screens.Roulette
{
    public class RouletteScreen : BaseUIScreen<IRouletteScreen>, IRouletteScreen, IDataSettableUIScreen<MatchResult>
    {
        [SerializeField] private Color _winBackgroundColor;
        [SerializeField] private Color _loseBackgroundColor;
        [SerializeField] private RewardRouletteView _rouletteView;
        [SerializeField] private Text _rouletteDescriptionText;
        [SerializeField] private ParticleSystem _confetiParticleSystem;
        [SerializeField] private Image _background;
        [SerializeField] private GameObject _winEffect;
        [SerializeField] private GameObject _loseEffect;
        private RewardRoulettePresenter _presenter;
        /// <summary>
        /// Filled by SetData; it has to be set before Start runs, or the presenter gets the enum
        /// default and shows the lose layout.
        /// </summary>
        private MatchResult _matchResult;
        private ISoundManager _soundManager;

        private void Awake()
        {
            // Confetti stays stopped from the start; only AnimateConfetti, on a win, plays it.
            _confetiParticleSystem.Stop();
        }

        private void Start()
        {
            base.Start();
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            ISelectedLevelRepository selectedLevelRepository = applicationComponent.GetSelectedLevelRepository();
            IRewardRepository rewardRepository = applicationComponent.GetRewardRepository();
            // Built here rather than taken from the application context; it is given both the
            // reward repository and the selected-level repository.
            IRewardRouletteService rouletteService = new RewardRouletteService(rewardRepository, selectedLevelRepository);
            _soundManager = applicationComponent.GetSoundFxManager();
            _presenter = new RewardRoulettePresenter(
                rouletteService,
                applicationComponent.GetPlayerRepository(),
                applicationComponent.GetRewardGranter()
            );

            _presenter.AttachView(this);
            // Order matters: ViewStart chooses the rewards and the styling from the match result,
            // so the result must reach the presenter first.
            _presenter.SetMatchResult(_matchResult);
            _presenter.ViewStart();
        }

        public void Initialize(IList<IReward> rewards)
        {
            _rouletteView.Initialize(rewards);
        }

        private void PopulateRouletteDescriptionText(string rouletteDescriptionText)
        {
            _rouletteDescriptionText.text = rouletteDescriptionText;
        }

        public void ShowUp()
        {
            _rouletteView.Show();
        }

        /// <summary>
        /// Despite its name, this runs once while the presenter sets up the screen, not on a click;
        /// it subscribes twice to the same single-value observable.
        /// </summary>
        public void OnSpinButtonClicked(IObservable<IReward> rewardObservable, IPlayer player)
        {
            // This first subscription only registers the spin handler on the wheel; nothing moves
            // until the player clicks.
            rewardObservable
                .Subscribe(reward =>
                {
                    MoveRoulette(reward, player);
                });

            // This second subscription requests the grant as soon as the screen is set up, ahead
            // of any spin.
            rewardObservable
                .Subscribe(IncreaseCoins);
        }

        public void SetWinText()
        {
            PopulateRouletteDescriptionText("¡Que la fortuna decida tu recompensa!");
        }

        public void SetLoseText()
        {
            PopulateRouletteDescriptionText("¡Igual mereces un premio por tu valía!");
        }

        public void AnimateConfetti()
        {
            _confetiParticleSystem.Play();
        }

        public void SetRouletteEdgeWhenWin()
        {
            _rouletteView.ShowEdgeWhenWin();
        }

        public void SetRouletteEdgeWhenLose()
        {
            _rouletteView.ShowEdgeWhenLose();
        }

        public void SetBackgroundWhenWin()
        {
            _background.color = _winBackgroundColor;
        }

        public void SetBackgroundWhenLose()
        {
            _background.color = _loseBackgroundColor;
        }

        public void SetEffectWhenWin()
        {
            // Turning one effect on and the other off means exactly one of them is visible,
            // whichever of the two methods ran last.
            _winEffect.gameObject.SetActive(true);
            _loseEffect.gameObject.SetActive(false);
        }

        public void SetEffectWhenLose()
        {
            _winEffect.gameObject.SetActive(false);
            _loseEffect.gameObject.SetActive(true);
        }

        private void IncreaseCoins(IReward reward)
        {
            _presenter.IncreaseCoins(reward);
        }

        private void MoveRoulette(IReward reward, IPlayer player)
        {
            // Registers the click callback; the closure keeps the prize and the player that were
            // chosen when the screen started.
            _rouletteView.OnSpinButtonClicked(() =>
            {
                // The empty value handler ignores intermediate values; only completion of the spin
                // leads to OnCompleted and the coin animation.
                _rouletteView.SpinTo(reward).Subscribe(_ => { }, () => OnCompleted(reward, player));

                // Logging, hiding the button and the start sound run as soon as the spin begins,
                // not after it ends.
                LogSpinWheel(reward);
                _rouletteView.HideButton();
                _soundManager.Play(SoundsId.RoulleteStartButton);
            });
        }

        private void LogSpinWheel(IReward reward)
        {
            // The Tier property of the event carries the coin amount of the reward.
            var coinReward = reward as CoinReward;
            var eventLogger = ApplicationContext.Get().GetApplicationComponent().GetAmplitudeEventLogger();
            var eventData = new Dictionary<string, object>
            {
                { PropertyName.Tier.ToString(), coinReward.Amount }
            };

            eventLogger.LogEventWithData(EventName.SpinWheel, eventData);
        }

        private void OnCompleted(IReward reward, IPlayer player)
        {
            var coinReward = reward as CoinReward;
            ShowRouletteRewardPopUp(coinReward, player);
        }

        private void ShowRouletteRewardPopUp(CoinReward coinReward, IPlayer player)
        {
            _soundManager.Play(SoundsId.CollectReward);
            var playerProfileCoins = player.PlayerProfile.Coins;

            // Counts from the current total minus the prize up to the current total. For 500 coins
            // and a 100-coin prize it animates 400 to 500, then calls GoToMainScreen.
            UiManager.ShowAddCoinInTopBar(playerProfileCoins - coinReward.Amount, playerProfileCoins,
                GoToMainScreen);
        }

        private void GoToMainScreen()
        {
            UiManager.CloseScreen("RouletteScreen");

            UiManager.ShowScreen(AppScreens.MainScreen, true);
            UiManager.ShowDock();
            // The coin popup is also closed by name, so none is left behind when the main screen
            // returns.
            UiManager.CloseScreen("CoinRewardPopup");
        }

        public void SetData(MatchResult data)
        {
            _matchResult = data;
        }
    }
}
