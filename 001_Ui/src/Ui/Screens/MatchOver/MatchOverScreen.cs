/*
 * The end-of-match screen. It receives a MatchResult through SetData, then in Start builds a
 * MatchOverPresenter and hands it that result. The presenter calls back into the win, lose and
 * draw methods, which set music, text, portrait, level number and skull animation. Every delayed
 * step is a DOTween sequence whose id is this screen, so MakeTransitionToRouletteScreen can kill
 * them all before opening the roulette screen with the same result.
 */
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Localization;
using Assets.Scripts.Ui.Screens.Base;
using DG.Tweening;
using Domain.Repository;
using Game.Setup;
using Injection.Components;
using Sound;
using UnityEngine;
using UnityEngine.UI;
using Utils.Subscriber;

namespace Ui.Screens.MatchOver
{
    public class MatchOverScreen : BaseUIScreen<IMatchOverView>, IMatchOverView, IDataSettableUIScreen<MatchResult>
    {
        private const string LevelParameterName = "level";
        private const float Delay = 0.4f;
        private const string LevelNotCompletedText = "¡NO HAS COMPLETADO EL NIVEL!";
        private const string LevelCompletedText = "¡COMPLETO!";
        private const float DelayBeforeAnimateSkulls = 1.8f;
        private const float DelayWhenLost = 3f;
        
        [SerializeField] private Sprite _portraitImageWhenWon;
        [SerializeField] private Sprite _portraitImageWhenLost;
        [SerializeField] private Image _portraitImageHolder;
        [SerializeField] private GameObject _enemyHolder;
        [SerializeField] private TextLocalization _levelText;
        [SerializeField] private Text _bodyText;
        [SerializeField] private EnemySkullView _enemySkullView;
        [SerializeField] private Button _doneButton;
        [SerializeField] private ParticleSystem _confettiParticleSystem;

        /// <summary>
        /// Stored by SetData and handed to the presenter in Start, so SetData must come first. It
        /// is also passed on to the roulette screen.
        /// </summary>
        private MatchResult _data;
        private ISoundManager _soundFxManager;
        private MatchOverPresenter _matchOverPresenter;
        private ISoundManager _musicManager;

        private void Awake()
        {
            // Stopped at Awake, so the confetti runs only after AnimateConfetti.
            _confettiParticleSystem.Stop();
        }

        public new void Start()
        {
            base.Start();
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            IEventLogger amplitudeEventLogger = applicationComponent.GetAmplitudeEventLogger();
            IPlayerRepository playerRepository = applicationComponent.GetPlayerRepository();
            ISelectedLevelRepository selectedLevelRepository = applicationComponent.GetSelectedLevelRepository();
            ILevelDefinitionRepository levelDefinitionRepository = applicationComponent.GetLevelDefinitionRepository();
            _soundFxManager = applicationComponent.GetSoundFxManager();
            _musicManager = applicationComponent.GetMusicManager();
            _matchOverPresenter = new MatchOverPresenter(amplitudeEventLogger, playerRepository, levelDefinitionRepository, selectedLevelRepository);
            _matchOverPresenter.AttachView(this);
            _doneButton.onClick.AddListener(GoToRouletteRewardScreen);
            // The button has two listeners, so one click triggers both the roulette transition and
            // the accept sound.
            _doneButton.onClick.AddListener(OnCommonButtonPressed);
            _matchOverPresenter.SetMatchOverInfo(_data);
        }

        public override bool OnBackPressed()
        {
            GoToRouletteRewardScreen();
            return true;
        }

        private void GoToRouletteRewardScreen()
        {
            _matchOverPresenter.GoToRouletteScreen();
        }

        public void SetData(MatchResult data)
        {
            _data = data;
        }

        private void OnCommonButtonPressed()
        {
            _soundFxManager.Play(SoundsId.UiAccept);
        }

        public void MakeTransitionToRouletteScreen()
        {
            // Kills every tween whose id is this screen, so pending skull animations and delayed
            // transitions do not fire after the roulette screen opens.
            DOTween.Kill(this);
            UiManager.ShowScreen("RouletteScreen", _data, true);
            UiManager.ShowTopBar();
            CloseUI();
        }

        public void ShowWin()
        {
            _musicManager.StopAll();
            _musicManager.Play(SoundsId.UiWin);
        }

        public void ShowLose()
        {
            _musicManager.StopAll();
            _musicManager.Play(SoundsId.UiLose);
        }

        /// <summary>
        /// A draw plays the same music cue as a loss.
        /// </summary>
        public void ShowDraw()
        {
            _musicManager.StopAll();
            _musicManager.Play(SoundsId.UiLose);
        }

        public void SetPlayedLevel(int previousLevel)
        {
            ShowLevelNumber(previousLevel);
        }

        public void SetEnemyAmount(int bossAmount)
        {
            var enemySkullViews = CreateHiddenEnemySkullViews(bossAmount);
            // An empty sequence used as a timer: after 1.8 seconds the hidden skulls start their
            // staggered animation.
            DOTween.Sequence()
                .SetDelay(DelayBeforeAnimateSkulls)
                .SetId(this)
                .OnComplete(() => { AnimateEnemySkullViews(enemySkullViews); });
        }

        public void SetTextWhenLose()
        {
            SetLocalizedText(LevelNotCompletedText);
        }

        public void SetTextWhenWin()
        {
            SetLocalizedText(LevelCompletedText);
        }

        public void SetImageWhenWin()
        {
            _portraitImageHolder.sprite = _portraitImageWhenWon;
        }

        public void SetImageWhenLose()
        {
            _portraitImageHolder.sprite = _portraitImageWhenLost;
        }

        public void MakeTransitionToRouletteScreenWithDelay()
        {
            // Also a timer sequence: after 3 seconds it goes to the roulette through the
            // presenter.
            DOTween.Sequence()
                .SetDelay(DelayWhenLost)
                .SetId(this)
                .OnComplete(GoToRouletteRewardScreen);
        }

        public void AnimateConfetti()
        {
            _confettiParticleSystem.Play();
        }

        private void SetLocalizedText(string value)
        {
            _bodyText.text = value;
        }

        private void AnimateEnemySkullViews(List<EnemySkullView> enemySkullViews)
        {
            var amount = enemySkullViews.Count;
            // Gives the total wait before moving on. With 3 skulls it is 0.4×4+0.2 = 1.8, rounded
            // up to 2 seconds, and the skulls animate at 0, 0.4 and 0.8 seconds. With 0 skulls it
            // is 0.6, which rounds up to 1.
            var animationTime = Delay * (amount + 1) + 0.2f;
            for (var i = 0; i < amount; i++)
            {
                var enemySkullView = enemySkullViews[i];
                var delayToShowEnemy = Delay * i;
                var sequence = DOTween.Sequence();
                sequence.SetDelay(delayToShowEnemy);
                sequence.SetId(this);
                // Each iteration declares its own enemySkullView, so each callback animates its
                // own skull rather than the last one.
                sequence.OnComplete(() => { enemySkullView.Animate(); });
            }

            var timeNeededToAnimateEnemySkulls = (float) System.Math.Ceiling(animationTime);
            DOTween.Sequence()
                .SetDelay(timeNeededToAnimateEnemySkulls)
                .SetId(this)
                .OnComplete(GoToRouletteRewardScreen);
        }

        private List<EnemySkullView> CreateHiddenEnemySkullViews(int bossAmount)
        {
            var enemySkullViews = new List<EnemySkullView>();
            for (var i = 0; i < bossAmount; i++)
            {
                // Created under the enemy holder and hidden at once, so each skull stays invisible
                // until its delayed Animate call.
                var enemySkullView = Instantiate(_enemySkullView, _enemyHolder.transform);
                enemySkullView.Hide();
                enemySkullViews.Add(enemySkullView);
            }

            return enemySkullViews;
        }

        private void ShowLevelNumber(int levelNumber)
        {
            // The level number fills the localized label's "level" parameter.
            var customLabels = new Dictionary<string, object> {{LevelParameterName, levelNumber}};

            LocalizationHelper.RefreshDynamicLabel(_levelText, customLabels);
        }
    }
}
