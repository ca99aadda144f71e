/*
 * Drives the main menu view. On attach it derives the selected level from the player's win count,
 * then reads that level to log it, pick the world background, show the next unit reward and reveal
 * the card earned on the previous level; it also starts a once-per-second boost check and animates
 * any level change. One flag tracks an open unlock-card pop-up: it holds back the level-change
 * animation and the more-info pop-up until UnlockUnitPopUpAccepted clears it. The play button
 * spends energy and hands off to battle, or shows an out-of-energy or no-more-levels pop-up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Catalogue;
using Configuration.Levels;
using Data;
using Data.Unit.Level;
using Domain.Model;
using Domain.Repository;
using Domain.UseCase;
using Garvotor.Catalogue;
using Garvotor.Logger;
using Game.Setup;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Utils;
using Boost;
using Garvotor.Tutorial;
using Ui.Base;
using Utils;

namespace Ui.Screens.Main
{
    public class MainScreenPresenter : BasePresenter<IMainView>
    {
        private const string PopUpAcceptLocalizationTemplateKey = "TID_accept";
        private const string UnitTokenAssetsPath = "Textures/TokensPopup/";

        private readonly ITutorialManager _tutorialManager;
        private readonly ISelectedLevelRepository _selectedLevelRepository;
        private readonly ILevelDefinitionRepository _levelDefinitionRepository;
        private readonly IPlayerRepository _playerRepository;
        private readonly IUnlockCardRepository _unlockCardRepository;
        private readonly IUnitLevelStatsRepository _unitLevelStatsRepository;
        private readonly IEventLogger _eventLogger;
        private readonly IUiManager _uiManager;
        private readonly GetCurrentWorldUseCase _getCurrentWorldUseCase;
        private readonly PlayerEnergyRepository _playerEnergyRepository;
        private readonly IGetActiveBoostDomainService _getActiveBoostDomainService;

        /// <summary>
        /// Holds the boost-polling subscription; DetachView disposes it, which stops the timer.
        /// </summary>
        private readonly CompositeDisposable _compositeDisposable = new CompositeDisposable();
        /// <summary>
        /// Set while the unlock-card pop-up is open. ChangeLevel and NextUnitMoreInfoPressed check
        /// it, and UnlockUnitPopUpAccepted clears it.
        /// </summary>
        private bool _showingUnlockCardPopUp;

        public MainScreenPresenter(ITutorialManager tutorialManager, ISelectedLevelRepository selectedLevelRepository,
            ILevelDefinitionRepository levelDefinitionRepository, IPlayerRepository playerRepository,
            IUnlockCardRepository unlockCardRepository, IUnitLevelStatsRepository unitLevelStatsRepository,
            IEventLogger eventLogger, IUiManager uiManager, GetCurrentWorldUseCase getCurrentWorldUseCase,
            PlayerEnergyRepository playerEnergyRepository, IGetActiveBoostDomainService getActiveBoostDomainService
        )
        {
            _tutorialManager = tutorialManager;
            _selectedLevelRepository = selectedLevelRepository;
            _levelDefinitionRepository = levelDefinitionRepository;
            _playerRepository = playerRepository;
            _unlockCardRepository = unlockCardRepository;
            _unitLevelStatsRepository = unitLevelStatsRepository;
            _eventLogger = eventLogger;
            _uiManager = uiManager;
            _getCurrentWorldUseCase = getCurrentWorldUseCase;
            _playerEnergyRepository = playerEnergyRepository;
            _getActiveBoostDomainService = getActiveBoostDomainService;
        }

        public void AttachView(IMainView mainView)
        {
            base.AttachView(mainView);
            // SetLevel must run first, because every later step reads the selected level it
            // stores.
            SetLevel();
            LogCurrentLevel();
            ShowCurrentWorld();
            RefreshUnitToUnlock();
            // This runs before ChangeLevel, so the flag is already set when a card pop-up opens
            // and the level-change animation waits for UnlockUnitPopUpAccepted.
            UnlockPreviousLevelCard();
            ShowActiveGameplayBoostsIndicator();
            ShowPolicyAndServiceScreenIfRequired();
            ChangeLevel();
            GetView().ShowMissionProgress();
            GetView().ShowSocialEventProgress();
        }

        private void ShowActiveGameplayBoostsIndicator()
        {
            // StartWith gives an immediate check and the interval repeats it every second, so the
            // indicator follows boosts that start or expire while the screen is open.
            Observable
                .Interval(TimeSpan.FromSeconds(1))
                .StartWith(0)
                .Subscribe(_ => { CheckActiveGameplayBoosts(); })
                .AddTo(_compositeDisposable);
        }

        private void CheckActiveGameplayBoosts()
        {
            var hasActiveGameplayBoosts = HasActiveGameplayBoosts();

            GetView().ShowActiveGameplayBoostsIndicator(hasActiveGameplayBoosts);
        }

        private bool HasActiveGameplayBoosts()
        {
            // Asks the boost service about each BoostEffect except UnlimitedEnergy. Any stops at
            // the first effect that returns a value, so the indicator shows if even one gameplay
            // boost is active.
            return Collections.GetEnumValues<BoostEffect>()
                .Where(IsGameplayBoost)
                .Select(_getActiveBoostDomainService.Execute)
                .Any(maybeBoost => maybeBoost.HasValue());
        }

        private static bool IsGameplayBoost(BoostEffect effect)
        {
            return effect != BoostEffect.UnlimitedEnergy;
        }

        public void DetachView()
        {
            base.DetachView();
            _compositeDisposable.Dispose();
        }

        public void NextUnitMoreInfoPressed()
        {
            // Ignored while the unlock-card pop-up is open. Otherwise it opens a pop-up for the
            // next reward at or above the current level, or hides the widget if no reward is left.
            if (_showingUnlockCardPopUp) return;
            GetNextLevelRewardAtCurrentLevel()
                .Case(level => { OpenPopupWithUnitImage(level.CharacterToUnlockCode, level.Level); }, HideUnitToUnlock);
        }

        private Maybe<LevelDefinition> GetNextLevelRewardAtCurrentLevel()
        {
            var currentLevel = _selectedLevelRepository.GetLevel();
            return GetNextLevelRewardAtLevel(currentLevel);
        }

        private Maybe<LevelDefinition> GetNextLevelRewardAtLevel(int levelNumber)
        {
            // Sorts by level, keeps definitions that unlock a character at or above levelNumber,
            // and takes the first. Example: with rewards at levels 3, 5 and 8, levelNumber 4 or 5
            // gives level 5, and levelNumber 9 gives none.
            return _levelDefinitionRepository.GetAll().OrderBy(GetLevelNumber).Where(HasCharacterToUnlock)
                .Where(level => IsLevelCompleted(level, levelNumber)).FirstOrNone();
        }

        private bool IsLevelCompleted(LevelDefinition level, int levelNumber)
        {
            return level.Level >= levelNumber;
        }

        private void OpenPopupWithUnitImage(string unitCode, int level)
        {
            // Builds a generic pop-up whose body names the level to beat. The illustration comes
            // from the unit's token under the Textures/TokensPopup resources folder, and the
            // accept action does nothing.
            _uiManager.BuildGenericPopUp()
                .SetTitleText("PRÓXIMA UNIDAD")
                .SetBodyText("Supera el nivel " + level + " para liberarla")
                .SetAcceptButtonKey(PopUpAcceptLocalizationTemplateKey)
                .SetAcceptAction(() => { })
                .SetIlustration(UnitTokenAssetsPath + unitCode);
        }

        private void LogCurrentLevel()
        {
            var currentLevel = _selectedLevelRepository.GetLevel();
            // Records the level as a string user property each time the view attaches.
            _eventLogger.LogUserProperty(UserPropertyName.Level, currentLevel.ToString());
        }

        private void SetLevel()
        {
            IPlayer player = _playerRepository.Get();
            // The level is one past the win count: a player with 4 match wins is on level 5.
            _selectedLevelRepository.SetLevel(player.PlayerProfile.MatchWin + 1);
            _selectedLevelRepository.InitializePreviousLevel();
        }

        private void UnlockPreviousLevelCard()
        {
            // Looks up the definition for the level before the selected one; if the repository has
            // none, nothing is unlocked.
            GetPreviousLevel().IfSome(UnlockCardForLevel);
        }

        private void UnlockCardForLevel(LevelDefinition levelDefinition)
        {
            var unitToUnlockCode = levelDefinition.CharacterToUnlockCode;
            var levelDefinitionPowerUpToUnlockCode = levelDefinition.PowerUpToUnlockCode;
            // Unlocks only if level-1 stats exist for the character; those stats supply the
            // categories and the first weapon's damage shown on the card.
            var unitLevelStatsMaybe = _unitLevelStatsRepository.Get(unitToUnlockCode, 1);
            unitLevelStatsMaybe.IfSome(definition =>
                UnlockCard(unitToUnlockCode, unitLevelStatsMaybe, levelDefinitionPowerUpToUnlockCode));
        }

        private void UnlockCard(string unitToUnlockCode, Maybe<UnitLevelStatDefinition> unitLevelStatsMaybe,
            string levelDefinitionPowerUpToUnlockCode)
        {
            // An already-unlocked card returns here. Because the code is added to the repository
            // before the pop-up opens, each card's pop-up is shown once.
            if (_unlockCardRepository.IsUnlocked(unitToUnlockCode)) return;
            // The dock stays non-interactive until AnimationFinished enables it again.
            EnableDock(false);
            var cardCategories = unitLevelStatsMaybe.Value.FindAttribute<Categories>().Value;
            var attackDamage = unitLevelStatsMaybe.Value.FindWeaponAttribute<Damage>(0).Value;
            _unlockCardRepository.Add(unitToUnlockCode);
            _showingUnlockCardPopUp = true;
            // The search starts at the previous level, so the widget keeps showing the unit being
            // unlocked. For example, on level 6 after unlocking the level 5 reward, it shows that
            // level 5 unit until acceptance calls RefreshUnitToUnlock.
            GetNextLevelRewardAtLevel(_selectedLevelRepository.GetLevel() - 1)
                .Case(level => { ShowUnitToUnlock(level.CharacterToUnlockCode, level.Level); }, HideUnitToUnlock);
            GetView()
                .ShowUnlockCardPopUp(unitToUnlockCode, levelDefinitionPowerUpToUnlockCode, attackDamage,
                    cardCategories);
        }

        private Maybe<LevelDefinition> GetPreviousLevel()
        {
            var level = _selectedLevelRepository.GetLevel();
            var previousLevel = _levelDefinitionRepository.Get(level - 1);
            return previousLevel;
        }

        private void RefreshUnitToUnlock()
        {
            GetNextLevelRewardAtCurrentLevel()
                .Case(level => ShowUnitToUnlock(level.CharacterToUnlockCode, level.Level), HideUnitToUnlock);
        }

        private static bool HasCharacterToUnlock(LevelDefinition levelDefinition)
        {
            return levelDefinition.GetCharacterToUnlockCode().HasValue();
        }

        private static int GetLevelNumber(LevelDefinition levelDefinition)
        {
            return levelDefinition.Level;
        }

        private void ShowUnitToUnlock(string unitCode, int level)
        {
            GetView().SetNextUnit(unitCode, level);
        }

        private void HideUnitToUnlock()
        {
            GetView().HideNextUnit();
        }


        private void ShowPolicyAndServiceScreenIfRequired()
        {
            // Goes to the policy screen only on level 6, which SetLevel gives a player with 5
            // wins, and only when the tutorial manager asks for it.
            if (_tutorialManager.ShowPolicyAndServiceScreen() && _selectedLevelRepository.GetLevel() == 6)
            {
                GetView().GoToPolicyAndServiceScreen();
            }
        }

        private void ShowCurrentWorld()
        {
            WorldConfiguration currentWorld = _getCurrentWorldUseCase.Get();

            Image menuBackgroundImage = currentWorld.MenuBackground;

            // Without a background image the error is logged and the view keeps its current
            // background. Only the image's object name is passed to the view.
            if (menuBackgroundImage == null)
            {
                DLog.Exception(new Exception("MainScreenPresenter::ShowCurrentWorld() -> menu background image is missing for world: " + currentWorld.Ordinal));
                return;
            }

            GetView().SetWorldBackground(menuBackgroundImage.name);
        }

        private void ChangeLevel()
        {
            // The transition animates only when the level differs from the stored previous level.
            // Storing the current level afterwards makes it play once per change. Example:
            // previous 4 and current 5 plays 4 to 5 and stores 5; the next attach without a new
            // win skips it.
            if (!_showingUnlockCardPopUp && IsRefreshLevelViewNeeded())
            {
                GetView().RefreshCurrentLevel(_selectedLevelRepository.GetPreviousLevel(),
                    _selectedLevelRepository.GetLevel());
                UpdatePreviousLevel();
            }

            // Runs even when the animation is skipped or deferred, so the label always shows the
            // current level.
            GetView().SetLevel(_selectedLevelRepository.GetLevel());
        }

        private void UpdatePreviousLevel()
        {
            _selectedLevelRepository.SetPreviousLevel(_selectedLevelRepository.GetLevel());
        }

        private bool IsRefreshLevelViewNeeded()
        {
            var level = _selectedLevelRepository.GetLevel();
            var previousLevel = _selectedLevelRepository.GetPreviousLevel();
            return !level.Equals(previousLevel);
        }

        public void UnlockUnitPopUpAccepted()
        {
            _showingUnlockCardPopUp = false;
            // Replays the level change held back while the pop-up was open, then moves the
            // next-unit widget past the unit just unlocked.
            ChangeLevel();
            RefreshUnitToUnlock();
        }

        public void PlayButtonPressed()
        {
            int level = _selectedLevelRepository.GetLevel();
            // With no definition for the selected level the no-more-levels pop-up shows; otherwise
            // energy decides between starting the battle and showing the out-of-energy pop-up.
            _levelDefinitionRepository.Get(level)
                .Case(definition =>
                {
                    if (_playerEnergyRepository.HasEnergy())
                    {
                        StartGame();
                        _uiManager.HideDock();
                    }
                    else
                    {
                        GetView().ShowOutOfEnergyPopUp();
                        LogShowBuyEnergyPopUp();
                    }
                }, () => { GetView().ShowNoMoreLevelsPopUp(); });
        }

        private void LogShowBuyEnergyPopUp()
        {
            var level = _selectedLevelRepository.GetLevel();
            // The out-of-energy event carries the player's coin balance and current level.
            var levelBalance = _playerRepository.Get().PlayerProfile.Coins;
            var levelParameters = new Dictionary<string, object>
            {
                {PropertyName.CoinsBalance.ToString(), levelBalance},
                {PropertyName.Level.ToString(), level}
            };
            _eventLogger.LogEventWithData(EventName.ShowBuyEnergyPopUp, levelParameters);
        }

        private void StartGame()
        {
            // Spends one energy before the transition. Disabling the play button blocks a second
            // press while the transition runs.
            _playerEnergyRepository.ConsumeEnergy(1, false);
            GetView().TransitionToBattle();
            GetView().DisablePlayButton();
        }

        private void EnableDock(bool isEnabled)
        {
            _uiManager.GetDock().Interactable(isEnabled);
        }

        public void AnimationFinished()
        {
            EnableDock(true);
        }

        public void ActiveBoostsIndicatorPressed()
        {
            GetView().ShowActiveGameplayBoostToolTip();
        }
    }
}
