using System.Collections.Generic;
using System;
using System.Linq;
using System.Collections;
using DeterministicSimulation;
using DG.Tweening;
using Entitas;
using Garvotor.Logger;
using Garvotor.Mission.Presentation;
using Garvotor.Tutorial;
using Game.MatchTermination;
using Game.Setup;
using Game.Unit;
using Mission.Domain;
using Mission.Domain.UseCases;
using UniRx;
using UnityEngine;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Extensions;
using Assets.Scripts.Ui.Base;
using Domain.Model;
using Domain.Service;
using Domain.UseCase;
using Extensions;
using Game.Question;
using Utils;

namespace Ui.Screens.Battle
{
    /// <summary>
    /// Presenter for one battle match. Listens to Entitas groups in the game context and pushes
    /// their changes to the view; handlers must be removed in DetachEvents, because groups outlive
    /// this presenter and would keep calling a detached view.
    /// </summary>
    public class GameplayPresenter : BasePresenter<IGameplayView>
    {
        public const int QuestionTime = 15;
        private readonly IPlayerRepository _playerRepository;
        private readonly IQuestionRepository _questionRepository;
        private readonly IDebugRepository _debugRepository;
        private readonly GameContext _gameContext;
        private readonly int _maxGems;
        private readonly ISelectedLevelRepository _selectedLevelRepository;
        private IGroup<GameEntity> _timeGroup;
        private IGroup<GameEntity> _localPlayerHealthGroup;
        private IGroup<GameEntity> _opponentHealthGroup;
        private IGroup<GameEntity> _slotsCoolDownGroup;
        private IGroup<GameEntity> _spawnUnitGroup;
        private IGroup<GameEntity> _slotsGroup;
        private IGroup<GameEntity> _tryPlayCardGroup;
        private IGroup<GameEntity> _answerGroup;
        private IGroup<GameEntity> _disabledAnswersGroup;
        private IGroup<GameEntity> _bombPowerUpUses;
        private IGroup<GameEntity> _secondChancePowerUpUses;
        private IGroup<GameEntity> _damagesGroup;
        private IGroup<GameEntity> _triggeredExtraQuestionsGroup;
        private IGroup<GameEntity> _damageActionGroup;
        private IGroup<GameEntity> _bombPowerUpTriggeredGroup;
        private IGroup<GameEntity> _secondChancePowerUpTriggeredGroup;
        private IGroup<GameEntity> _powerUpUsedGroup;
        private IGroup<GameEntity> _currentEnemyGroup;
        private IGroup<GameEntity> _frozenTimeGroup;
        private bool _answerEnabled;
        private bool _tutorialShowing;
        private bool _endMatchRequestFinished;
        private bool _firstLevelEndingDismissed;
        private int _lastQuestionIndex;
        private Question _currentQuestion;
        private readonly IEventLogger _eventLogger;
        private readonly ITutorialManager _tutorialManager;
        private IViewResolver<MatchEndedComponent> _matchEndedMessagesResolver;
        private List<CategoryQuestionId> _categoryQuestions;
        private readonly IGroup<GameEntity> _powerUpButtonViews;
        private IGroup<GameEntity> _groupCurrentEnemyForTag;
        private bool _levelExplanationPopUpClosed;
        private IGroup<GameEntity> _questionTimePowerUp;
        private IGroup<GameEntity> _questionTimeGroup;
        private readonly CompositeDisposable _compositeDisposable;
        private readonly IMissionUseCases _missionUseCases;
        private readonly IMissionService _missionService;
        private readonly IEndMatchUseCase _endMatchUseCase;

        public GameplayPresenter(IPlayerRepository playerRepository,
            IQuestionRepository questionRepository,
            IEventLogger eventLogger,
            Contexts contexts,
            ITutorialManager tutorialManager,
            ISelectedLevelRepository selectedLevelRepository,
            IEndMatchUseCase endMatchUseCase,
            IMissionUseCases missionUseCases,
            IMissionService missionService)
        {
            _gameContext = contexts.game;
            _playerRepository = playerRepository;
            _questionRepository = questionRepository;
            _selectedLevelRepository = selectedLevelRepository;
            _tutorialManager = tutorialManager;
            _selectedLevelRepository = selectedLevelRepository;
            _endMatchUseCase = endMatchUseCase;
            _missionUseCases = missionUseCases;
            _missionService = missionService;
            _eventLogger = eventLogger;
            _answerGroup = _gameContext.GetGroup(GameMatcher.Answer);
            _damagesGroup = _gameContext.GetGroup(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.BaseDamage, GameMatcher.Category));
            _powerUpButtonViews = _gameContext.GetGroup(GameMatcher.PowerUpButtonView);
            _currentEnemyGroup = _gameContext.GetGroup(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.CurrentEnemy).NoneOf(GameMatcher.Dying));
            
            SubscribeSlotsCoolDownChanged();
            SubscribeSpawnUnitAdded();
            SubscribeSlotAdded();
            SubscribeMatchEnded();
            SubscribeQuestionAnswered();
            SubscribeQuestionTime();
            SubscribeQuestionTimePowerUp();
            SubscribeAnswerDisabled();
            SubscribeEnemyWasHit();
            SubscribeExtraQuestionsTriggered();
            SubscribeBombPowerUp();
            SubscribeDoubleChancePowerUpTriggered();
            SubscribeCurrentEnemy();
            SubscribeFrozenTime();
            _compositeDisposable = new CompositeDisposable();
        }

        private void SubscribeFrozenTime()
        {
            _frozenTimeGroup = _gameContext.GetGroup(GameMatcher.FrozenTime);
            _frozenTimeGroup.OnEntityAdded += UpdateFrozenTime;
        }

        private void UpdateFrozenTime(IGroup<GameEntity> @group, GameEntity entity, int index, IComponent component)
        {
            GetView().SetFrozenTime(entity.frozenTime.Value.ToFloat());
        }

        private void SubscribeDoubleChancePowerUpTriggered()
        {
            _secondChancePowerUpTriggeredGroup =
                _gameContext.GetGroup(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.SecondChancePowerUp,
                    GameMatcher.Triggered));
            _secondChancePowerUpTriggeredGroup.OnEntityAdded += OnSecondChanceTriggered;
        }

        private void OnSecondChanceTriggered(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            GetView().ShowSecondChanceActivated();
        }

        private void SubscribeBombPowerUp()
        {
            _bombPowerUpTriggeredGroup =
                _gameContext.GetGroup(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.BombPowerUp,
                    GameMatcher.Triggered));
            _bombPowerUpTriggeredGroup.OnEntityAdded += OnBombPowerUpTriggered;
        }

        private void OnBombPowerUpTriggered(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            GetView().ShowBombPowerUp();
        }

        private void SubscribeExtraQuestionsTriggered()
        {
            _triggeredExtraQuestionsGroup = _gameContext.GetGroup(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.ExtraQuestions, GameMatcher.Triggered));
            _triggeredExtraQuestionsGroup.OnEntityAdded += OnExtraQuestionTriggered;
        }

        private void OnExtraQuestionTriggered(IGroup<GameEntity> group, GameEntity entity, int index,
            IComponent component)
        {
            GetView().ShowExtraQuestionsPopUp();
        }

        private void SubscribeAnswerDisabled()
        {
            _disabledAnswersGroup =
                _gameContext.GetGroup(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.Answer, GameMatcher.Disabled));
            _disabledAnswersGroup.OnEntityAdded += OnAnswerDisabled;
        }

        private void OnAnswerDisabled(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            GetView().DisableAnswer(entity.answer.Index);
        }

        private void SubscribeQuestionTime()
        {
            _questionTimeGroup =
                _gameContext.GetGroup(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.CurrentQuestion, GameMatcher.Cooldown));
            _questionTimeGroup.OnEntityAdded += OnQuestionTimeChanged;
        }

        private void SubscribeQuestionTimePowerUp()
        {
            _questionTimePowerUp =
                _gameContext.GetGroup(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.ExtendQuestionTimePowerUp,
                    GameMatcher.Triggered));
            _questionTimePowerUp.OnEntityAdded += OnQuestionTimePowerUpTriggered;
        }

        private void OnQuestionTimePowerUpTriggered(IGroup<GameEntity> group, GameEntity entity, int index,
            IComponent component)
        {
            GetView().ShowQuestionTimePowerUp();
        }

        private void OnQuestionTimeChanged(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            GetView().SetQuestionTime(entity.cooldown.Value.Ceil().ToInt());
            GetView().SetQuestionTimeSliderValue(entity.cooldown.Value);
        }

        private void SubscribeQuestionAnswered()
        {
            var questionAnsweredGroup = _gameContext.GetGroup(GameMatcher.AnswerQuestion);
            questionAnsweredGroup.OnEntityAdded += OnQuestionResult;
        }

        private void OnQuestionResult(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            AnswerQuestion(entity.answerQuestion.Result);
        }

        private void SubscribeEnemyWasHit()
        {
            _damageActionGroup = _gameContext.GetGroup(GameMatcher.DamageAction);
            _damageActionGroup.OnEntityAdded += OnDamageAdded;
        }

        private void OnDamageAdded(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            // The shown damage is recomputed from the presenter's current question and the present
            // state of units and enemy. It is not read from the damage action entity, so it can
            // differ from what the simulation applied if units or the enemy changed in between.
            GetView().ShowHitpoints(GetDamageForQuestion(_currentQuestion));
        }

        public void OnViewStart()
        {
            _questionRepository.ClearQuestionCache();
            LogNewMatch();
            LogTutorialMatchStart();
            SetMatchInitialValues();
            ShowInitialUnits();
            ShowInitialScreen();
            _matchEndedMessagesResolver = new MatchEndedMessagesResolver(GetView(), _gameContext);
        }

        private void RefreshNext4Questions()
        {
            _categoryQuestions = _questionRepository.GetNext4Questions().Select(question => new CategoryQuestionId
            {
                Id = question.Id,
                Category = question.Category,
                Difficulty = question.Difficulty,
                Damage = GetDamageForQuestion(question),
                UnitCount = GetUnitCountForCategory(question.Category),
                IsWeaknessToCategory = IsWeakToCategory(question.Category),
                IsKnockedOut = IsQuestionKnocked(question.Category)
            }).ToList();
        }

        /// <summary>
        /// A category counts as knocked out when any disabled unit lists it, even if another unit
        /// of that category is still active.
        /// </summary>
        private bool IsQuestionKnocked(string category)
        {
            return _gameContext.GetEntities(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.Unit, GameMatcher.Category,
                    GameMatcher.Disabled))
                .Any(unit => unit.category.Values.Contains(category));
        }

        private int GetUnitCountForCategory(string category)
        {
            return GetAttackingUnits(category).Count();
        }

        /// <summary>
        /// Damage entities are kept only if their owner still exists and is an enabled unit of the
        /// category. Without the HasOwner filter, CanAttack would dereference a null owner.
        /// </summary>
        private IEnumerable<GameEntity> GetAttackingUnits(string category)
        {
            return _damagesGroup.GetEntities()
                .Where(HasOwner)
                .Where(entity => CanAttack(category, entity));
        }

        private int GetDamageForQuestion(Question question)
        {
            var attackingUnits = GetAttackingUnits(question.Category);
            var baseDamage = attackingUnits.Sum(entity => entity.baseDamage.Value);
            // With no attacking unit, or units whose base damage sums to zero, the flat fallback
            // from GetBaseDamage is used, so a card never shows zero damage.
            int damageGain = baseDamage > 0 ? baseDamage : GetBaseDamage();
            // Worked example: two attacking units with base damage 4 and 6 give 10; a hard
            // question doubles it to 20; an enemy weak to the category multiplies by 1.3 to 26.
            // Any fractional result is rounded up, so 5 × 1.3 = 6.5 becomes 7.
            return (fint.CreateFromInt(damageGain) * GetDamageMultiplier(question.Difficulty) *
                    GetWeaknessMultiplier(question.Category))
                .Ceil().ToInt();
        }

        private fint GetWeaknessMultiplier(string category)
        {
            // The multiplier is built from a string so the fixed-point value stays deterministic;
            // parsing a float here would bring float rounding into the simulation.
            return IsWeakToCategory(category) ? fint.CreateFromString("1.3") : fint.one;
        }

        private bool IsWeakToCategory(string category)
        {
            // GetSingleEntity throws when the group holds more than one entity, so this relies on
            // at most one living current enemy.
            GameEntity currentEnemyEntity = _currentEnemyGroup.GetSingleEntity();
            return currentEnemyEntity != null && currentEnemyEntity.hasWeakness &&
                   currentEnemyEntity.weakness.Category == category;
        }

        private bool CanAttack(string category, GameEntity entity)
        {
            GameEntity owner = GetOwner(entity);
            return !owner.isDisabled && owner.hasCategory && owner.category.Values.Contains(category);
        }

        private int GetBaseDamage()
        {
            return 5;
        }

        private bool HasOwner(GameEntity entity)
        {
            return GetOwner(entity) != null;
        }

        private GameEntity GetOwner(GameEntity entity)
        {
            return _gameContext.GetEntityWithId(entity.owner.Id);
        }

        private void ShowSelectCategory(TweenCallback OnCompleteSequence = null)
        {
            RefreshNext4Questions();
            GetView().ShowCategories(_categoryQuestions);

            // Each enabled power-up button is disabled with a 0.2-second stagger after 0.5
            // seconds. The completion callback is timed after the last slot: with four buttons it
            // runs at 0.5 + 4 × 0.2 = 1.3 seconds.
            int counter = 0;
            foreach (var button in _powerUpButtonViews.GetEntities())
            {
                if (IsPowerUpEnabled(button.powerUpButtonView.View.Slot))
                {
                    CreateTimerAction(0.5f + counter * 0.2f, (float _) =>
                    {
                        button.powerUpButtonView.View.Disable();
                    });
                }
                else
                {
                    button.powerUpButtonView.View.NoPowerUpSet();
                }
                counter++;
            }

            if (OnCompleteSequence != null)
            {
                CreateTimerAction(0.5f + counter * 0.2f, (float _) =>
                {
                    OnCompleteSequence();
                });
            }
        }

        private bool IsPowerUpEnabled(int slot)
        {
            return _gameContext.GetEntitiesWithPowerUp(slot).Count > 0;
        }

        private void ShowInitialScreen()
        {
            // This is delayed a little, presumably so the button views have registered; hiding at
            // once could miss them.
            CreateTimerAction(0.01f, (float _) =>
            {
                HidePowerUpButtons();
            });

            if (_tutorialManager.IsInFirstTutorialStep())
            {
                _tutorialShowing = true;
                GetView().ShowWelcomeMessage();
                GetView().HideQuitButton();
            }
            else
            {
                GetView().ShowLevelExplanationPopup();
            }

            _missionUseCases.GetCurrent().Case(
                ShowMissionProgress,
                HideMissionProgress
            );
        }

        private void ShowMissionProgress(CurrentMission currentMission)
        {
            GetView().ShowMissionProgressCounter(true);

            Maybe<IMissionAssets> missionAssets = _missionService.GetMissionAssets();
            missionAssets.Case(GetView().ShowMissionAsset, OnMissionIconNotFound);
        }

        private void OnMissionIconNotFound()
        {
            DLog.Exception(new Exception("Icon for mission not found"));
        }

        private void HideMissionProgress()
        {
            GetView().ShowMissionProgressCounter(false);
        }

        private void HidePowerUpButtons()
        {
            GameEntity[] buttonViews = _powerUpButtonViews.GetEntities();
            foreach (GameEntity buttonView in buttonViews)
            {

                if (!IsPowerUpEnabled(buttonView.powerUpButtonView.View.Slot))
                {
                    buttonView.powerUpButtonView.View.HidePowerUp();
                }
            }
        }

        private void CreateTimerAction(float timeForAction, Action<float> action)
        {
            Observable.Timer(TimeSpan.FromSeconds(timeForAction))
                .Subscribe(time => action(time))
                .AddTo(_compositeDisposable);
        }

        private void ShowInitialUnits()
        {
            foreach (var item in _slotsGroup.GetEntities())
            {
                if (!item.isEnemy)
                {
                    var simulationUnit = item.slot.SimulationUnit;
                    GetView().SetUnit(item.slot.Position, simulationUnit.GetCode(), simulationUnit.GetCost());
                }
            }
        }

        private void SubscribeMatchEnded()
        {
            _gameContext.GetGroup(GameMatcher.MatchEnded).OnEntityAdded += OnMatchEnded;
        }

        private void OnMatchEnded(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            DetachEvents();
            OnBattleEnd();
            _matchEndedMessagesResolver.Resolve(entity.matchEnded);

            switch (entity.matchEnded.MatchResult)
            {
                case MatchResult.Win:
                    GetView().PlayWinFanfare();
                    // The next level is the stored win count + 1. This reads the profile before
                    // the end-match request completes, so it counts wins from before this match.
                    _selectedLevelRepository.SetLevel(_playerRepository.Get().PlayerProfile.MatchWin + 1);
                    break;
                case MatchResult.Lose:
                    GetView().PlayLoseFanfare();
                    break;
                case MatchResult.GiveUp:
                    GetView().PlayGiveUpFanfare();
                    break;
            }
            GetView().HideUi();
        }

        public void CategorySelected(CategoryQuestionId categoryQuestion)
        {
            GetView().HideCategories();
            var question = _questionRepository.GetQuestionById(categoryQuestion.Id);
            _questionRepository.AnsweredQuestion(question.Id);
            NextQuestion(question);
            GetView().DisablePowerUpsButtons();
            GetView().SetCategoryText(categoryQuestion.Category);
        }

        public void NextQuestion(Question nextQuestion)
        {
            _currentQuestion = nextQuestion;
            GetView().SetCategoryBackground();
            GetView().SetCategoryColor(nextQuestion.Category);
            ClearAnswers();
            CreateNextQuestion(nextQuestion);
            
            // This timer belongs to _compositeDisposable, so it never fires once the view has been
            // detached.
            CreateTimerAction(1.0f, (float _)=>
            {
                GetView().SetQuestionText(nextQuestion.Text);
                GetView().SetAnswers(nextQuestion.Answers);
                GetView().SetQuestionTimeLenght(QuestionTime);
                ShowAndAnimateQuestionIn();
                // The countdown is set inside the delayed action. The one-second timer delays the
                // question text, the answers and the time-up clock together.
                _gameContext.currentQuestionEntity.ReplaceCooldown(fint.CreateFromInt(QuestionTime));
                GetView().ShowQuestionTime(true);
            });
            
            GetView().ClearQuestionResult();
        }

        private void ClearAnswers()
        {
            // Old answer entities are only flagged here; a system removes them later. This keeps
            // them from being destroyed while group events are running.
            foreach (GameEntity answerEntity in _answerGroup.GetEntities())
            {
                answerEntity.isDestroying = true;
            }
        }

        private void CreateNextQuestion(Question nextQuestion)
        {
            // The current question entity has to be replaced before the multiplier is set on it.
            // Only multipliers other than one are stored, so easy and medium questions leave any
            // earlier multiplier component in place.
            _gameContext.ReplaceCurrentQuestion(_currentQuestion.Category);

            var damageMultiplier = GetDamageMultiplier(nextQuestion.Difficulty);
            if (damageMultiplier != fint.one)
            {
                _gameContext.currentQuestionEntity.ReplaceDamageMultiplier(GetDamageMultiplier(nextQuestion.Difficulty));
            }

            // One answer entity per option. Its index matches the view button index that
            // AnswerQuestion receives.
            for (int i = 0; i < nextQuestion.Answers.Length; i++)
            {
                GameEntity answerEntity = _gameContext.CreateEntity();
                answerEntity.AddAnswer(i);
                answerEntity.isCorrect = nextQuestion.IsCorrectAnswer(i);
            }
        }

        /// <summary>
        /// Only hard questions double damage. Easy, medium and unknown difficulties all use one.
        /// </summary>
        private fint GetDamageMultiplier(QuestionDifficulty difficulty)
        {
            switch (difficulty)
            {
                case QuestionDifficulty.Easy:
                    return fint.one;
                case QuestionDifficulty.Medium:
                    return fint.one;
                case QuestionDifficulty.Hard:
                    return fint.two;
                default:
                    return fint.one;
            }
        }

        private void ShowAndAnimateQuestionIn()
        {
            GetView().ShowQuestion(true);
            GetView().ShowAnswerButtons(false);
            GetView().AnimateQuestionIn(QuestionInAnimationFinished);
        }

        public void QuestionInAnimationFinished()
        {
            _answerEnabled = true;
            GetView().ShowAnswerButtons(true);
            GetView().AnimateAnswerButtonsIn(_currentQuestion.CorrectAnswer);
        }


        private void SetMatchInitialValues()
        {
            SetCurrentLevel();
        }

        private void SetCurrentLevel()
        {
            GetView().SetLevel(_playerRepository.Get().PlayerProfile.MatchWin + 1);
        }

        private void SubscribeSlotsCoolDownChanged()
        {
            _slotsCoolDownGroup =
                _gameContext.GetGroup(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.SlotCoolDown));
            _slotsCoolDownGroup.OnEntityUpdated += OnSlotsCoolDownUpdated;
        }

        private void OnSlotsCoolDownUpdated(IGroup<GameEntity> group, GameEntity entity, int index,
            IComponent previousComponent,
            IComponent newComponent)
        {
            if (!entity.isEnemy)
            {
                float currentCoolDown = entity.slotCoolDown.CurrentCoolDown.ToFloat();
                float maxCoolDown = entity.slotCoolDown.CoolDown.ToFloat();
                // A max cooldown of zero gives NaN or infinity. NaN fails the > 0 check and plays
                // the card-in animation.
                float fillAmount = currentCoolDown / maxCoolDown;

                if (fillAmount > 0)
                {
                    // The view gets the elapsed share: with current 3 of max 4, fillAmount is 0.75
                    // and the slot shows 0.25.
                    GetView().UpdateCardSlotCoolDown(entity.slotCoolDown.SlotPosition, 1 - fillAmount);
                }
                else
                {
                    GetView().DoCardInAnimation(entity.slotCoolDown.SlotPosition);
                }
            }
        }

        private void SubscribeSpawnUnitAdded()
        {
            _spawnUnitGroup =
                _gameContext.GetGroup(Entitas.Matcher<GameEntity>.AllOf(GameMatcher.SpawnUnit));
            _spawnUnitGroup.OnEntityAdded += OnSpawnUnitAdded;
        }

        private void OnSpawnUnitAdded(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            if (!entity.spawnUnit.Enemy)
            {
                LogUnitSpawnEvent(entity.spawnUnit.SimulationUnit.GetCode());
            }
        }

        private void SubscribeSlotAdded()
        {
            _slotsGroup = _gameContext.GetGroup(GameMatcher.Slot);
            _slotsGroup.OnEntityAdded += OnSlotAdded;
        }

        private void OnSlotAdded(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            if (!entity.isEnemy)
            {
                ISimulationUnit iSimulationUnit = entity.slot.SimulationUnit;
                GetView().SetUnit(entity.slot.Position, entity.slot.SimulationUnit.GetCode(), iSimulationUnit.GetCost());
            }
        }

        /// <summary>
        /// Order matters: sequences are stopped while the view is still attached, and pending
        /// timers are disposed before the group handlers are removed.
        /// </summary>
        public new void DetachView()
        {
            GetView().DisposeAllSequences();
            base.DetachView();
            // _compositeDisposable is readonly and is disposed only once, so a second attach
            // cannot schedule timers on it again; UniRx disposes anything added afterwards at
            // once.
            _compositeDisposable.Dispose();
            DetachEvents();
        }

        private void DetachEvents()
        {
            DetachSlotsCoolDownEvent();
            DetachSpawnUnitEvent();
            DetachSlotEvent();
            DetachMatchEndedEvent();
            DetachAnswerQuestion();
            DetachQuestionTime();
            DetachTimePowerUp();
            DetachAnswerDisabled();
            DetachExtraQuestionsTriggered();
            DetachDamageAction();
            DetachBombPowerUpTriggered();
            DetachSecondChancePowerUpTriggered();
            DetachWeaknessInformativeTag();
            DetachFrozenTime();
        }

        private void DetachFrozenTime()
        {
            _frozenTimeGroup.OnEntityAdded -= UpdateFrozenTime;
        }

        private void DetachTimePowerUp()
        {
            _questionTimePowerUp.OnEntityAdded -= OnQuestionTimePowerUpTriggered;
        }

        private void DetachWeaknessInformativeTag()
        {
            _groupCurrentEnemyForTag.OnEntityAdded -= ShowWeaknessInformativeTag;
        }

        private void DetachSecondChancePowerUpTriggered()
        {
            _secondChancePowerUpTriggeredGroup.OnEntityAdded -= OnSecondChanceTriggered;
        }

        private void DetachBombPowerUpTriggered()
        {
            _bombPowerUpTriggeredGroup.OnEntityAdded -= OnBombPowerUpTriggered;
        }

        private void DetachDamageAction()
        {
            _damageActionGroup.OnEntityAdded -= OnDamageAdded;
        }

        private void DetachExtraQuestionsTriggered()
        {
            _triggeredExtraQuestionsGroup.OnEntityAdded -= OnExtraQuestionTriggered;
        }

        private void DetachAnswerDisabled()
        {
            _disabledAnswersGroup.OnEntityAdded -= OnAnswerDisabled;
        }

        private void DetachQuestionTime()
        {
            _questionTimeGroup.OnEntityAdded -= OnQuestionTimeChanged;
        }

        private void DetachAnswerQuestion()
        {
            // The group is fetched again instead of stored. Entitas returns the same cached group
            // for one matcher, so the handler is removed from the group it was added to.
            var questionAnsweredGroup = _gameContext.GetGroup(GameMatcher.AnswerQuestion);
            questionAnsweredGroup.OnEntityAdded -= OnQuestionResult;
        }

        private void DetachSlotsCoolDownEvent()
        {
            _slotsCoolDownGroup.OnEntityUpdated -= OnSlotsCoolDownUpdated;
        }

        private void DetachSpawnUnitEvent()
        {
            _spawnUnitGroup.OnEntityAdded -= OnSpawnUnitAdded;
        }

        private void DetachSlotEvent()
        {
            _slotsGroup.OnEntityAdded -= OnSlotAdded;
        }

        private void DetachMatchEndedEvent()
        {
            _gameContext.GetGroup(GameMatcher.MatchEnded).OnEntityAdded -= OnMatchEnded;
        }

        public void AnswersInAnimationFinished()
        {
            var gameEntity = _gameContext.currentQuestionEntity;
            if (gameEntity != null)
            {
                gameEntity.isReady = true;
            }

            GetView().EnablePowerUpsButtons();
        }

        public void QuestionResultAnimationFinished()
        {
            if (_gameContext.isSecondChanceActive)
            {
                _answerEnabled = true;
                _gameContext.isSecondChanceActive = false;
                GetView().AnimateQuestionReShow();
            }
            else
            {
                GetView().AnimateQuestionOut();
            }
        }

        public void QuestionOutAnimationFinished()
        {
            bool isCorrectAnswer = _currentQuestion.IsCorrectAnswer(_lastQuestionIndex);
            // After a correct answer the cards are dealt 1.5 seconds later, which leaves time for
            // the hit to play; after a wrong answer they are dealt at once.
            float timeAction = isCorrectAnswer ? 1.5f : 0f;

            CreateTimerAction(timeAction, (float _) =>
            {
                // Only cards whose question was used are redealt. The indexes come from the
                // repository, which CategorySelected marks through AnsweredQuestion.
                var dirtyIndexes = _questionRepository.GetIndexOfDirtyQuestions();
                GetView().SetDealedCards(dirtyIndexes);
                ShowSelectCategory(() =>
                {
                    GetView().AnimateDealsCards(dirtyIndexes);
                });
            });
        }


        public void AnswerQuestion(int index)
        {
            // The index is stored even when the answer is ignored below, so
            // QuestionOutAnimationFinished decides its delay from the last pressed button,
            // including presses while answering was disabled.
            _lastQuestionIndex = index;

            // Answers are dropped while paused or before the question-in animation has finished;
            // _answerEnabled also blocks a second answer to the same question.
            if (!_answerEnabled || _gameContext.isPaused)
            {
                return;
            }

            _answerEnabled = false;

            bool isCorrectAnswer = _currentQuestion.IsCorrectAnswer(index);

            // A wrong answer with second chance active is not sent to the simulation. The flag
            // stays set until QuestionResultAnimationFinished clears it and shows the question
            // again.
            if (_gameContext.isSecondChanceActive && !isCorrectAnswer)
            {
                GetView().ShowSecondChance();
                GetView().HideSecondChanceActiveEffect();
                GetView().AnimateQuestionResult();
            }
            else
            {
                _gameContext.AnswerQuestion(isCorrectAnswer ? QuestionResult.Correct : QuestionResult.Incorrect);
            }

            GetView().HighlightAnswerButton(index, isCorrectAnswer);
        }

        private void AnswerQuestion(QuestionResult questionResult)
        {
            var showResultMessage = GetQuestionResultShowFunction(questionResult);
            showResultMessage();

            GetView().AnimateQuestionResult();
            GetView().ShowQuestionTime(false);

            var isCorrect = questionResult == QuestionResult.Correct;
            // A correct or incorrect result always uses up the second chance, even when it was not
            // needed.
            _gameContext.isSecondChanceActive = false;
            GetView().HideSecondChanceActiveEffect();
            LogAnsweredQuestion(isCorrect);
        }

        private Action GetQuestionResultShowFunction(QuestionResult questionResult)
        {
            switch (questionResult)
            {
                case QuestionResult.Correct:
                    return GetView().ShowCorrectQuestionResult;
                case QuestionResult.Incorrect:
                    return ShowIncorrectQuestionResultAndCorrectQuestion;
                case QuestionResult.TimeUp:
                    return GetView().ShowTimeUpQuestionResult;
                case QuestionResult.Skipped:
                    return GetView().ShowQuestionSkipped;
                default:
                    return () =>
                    {
                    };
            }
        }

        private void ShowIncorrectQuestionResultAndCorrectQuestion()
        {
            GetView().ShowIncorrectQuestionResult();
            GetView().HighlightAnswerButton(_currentQuestion.CorrectAnswer, true);
        }

        private void LogAnsweredQuestion(bool isCorrectAnswer)
        {
            var data = new Dictionary<string, object>();
            data.Add(UserPropertyName.Question.ToString(), _currentQuestion.Id);
            data.Add(UserPropertyName.CorrectAnswer.ToString(), isCorrectAnswer);
            data.Add(UserPropertyName.Category.ToString(), _currentQuestion.Category);
            _eventLogger.LogEventWithData(EventName.AnsweredQuestion, data);
        }

        private void LogUnitSpawnEvent(string cardCode)
        {
            _eventLogger.LogEventWithUserData(EventName.UnitSpawned, cardCode);
        }

        public void FinishMatch()
        {
            // Guard against a second give-up, or a give-up after the match has already ended,
            // which would log again and replace the result.
            if (_gameContext.hasMatchEnded)
            {
                return;
            }

            LogGiveUp();
            // A give-up goes through the MatchEnded group, so OnMatchEnded handles it like a win
            // or a loss.
            _gameContext.SetMatchEnded(MatchResult.GiveUp, 0);
        }

        private void EndMatch(MatchEndedComponent matchEnded)
        {
            // The end request is held for at least 1.5 seconds so the fanfare can play before the
            // transition.
            _endMatchUseCase.Execute(matchEnded.MatchResult)
                .WithMinimumDuration(TimeSpan.FromSeconds(1.5))
                .Subscribe(player => OnEndMatchSuccess(matchEnded.MatchResult),
                    OnEndMatchError);
        }

        private void OnEndMatchError(Exception exception)
        {
            DLog.Exception(exception);
            GetView().ShowMatchEndedErrorPopUp();
        }

        private void OnEndMatchSuccess(MatchResult matchResult)
        {
            _endMatchRequestFinished = true;
            // A win on the first level waits for the player to dismiss the ending dialog;
            // OnFirstLevelEndingDismissed then makes the transition, here if it was dismissed already.
            if (!ShouldShowFirstLevelEnding(matchResult))
            {
                MakeTransitionTo(matchResult);
            }
            else if (_firstLevelEndingDismissed)
            {
                OnFirstLevelEndingDismissed();
            }
        }

        private bool ShouldShowFirstLevelEnding(MatchResult matchResult)
        {
            return matchResult == MatchResult.Win && _gameContext.IsInFirstLevel();
        }

        private void MakeTransitionTo(MatchResult matchResult)
        {
            if (matchResult != MatchResult.GiveUp)
            {
                GetView().MakeTransitionToGameOver(matchResult);
            }
            else
            {
                GetView().MakeTransitionToMainMenu();
            }
        }

        public void OnBattleEnd()
        {
            EndMatch(_gameContext.matchEnded);
        }

        private void LogTutorialMatchStart()
        {
            if (_tutorialManager.HasFinishedTutorial())
            {
                return;
            }

            LogTutorialMatch(EventName.TutorialMatchStarted, "Tutorial match {0} started.");
        }

        private void LogTutorialMatch(EventName eventName, string message)
        {
            // Tutorial steps count from zero, so the logged match number is the step + 1.
            var tutorialMatch = _tutorialManager.GetTutorialStep() + 1;
            var eventData = new Dictionary<string, object>();
            eventData.Add(UserPropertyName.TutorialMatch.ToString(), tutorialMatch);
            _eventLogger.LogEventWithData(eventName, eventData);
            DLog.InfoFormat(message, tutorialMatch);
        }

        private void LogNewMatch()
        {
            // Tutorial matches log only the tutorial event, not NewGame.
            if (IsPlayingTutorialMatch())
            {
                return;
            }

            var eventData = new Dictionary<string, object>();
            var level = _selectedLevelRepository.GetLevel();
            eventData.Add(UserPropertyName.Level.ToString(), level.ToString());
            _eventLogger.LogEventWithData(EventName.NewGame, eventData);
        }

        private bool IsPlayingTutorialMatch()
        {
            return !_tutorialManager.HasFinishedTutorial();
        }

        public void OnClosedLevelExplanation()
        {
            GameEntity currentEnemyEntity = _currentEnemyGroup.GetSingleEntity();
            // A weakness tag is shown first, and cards are dealt once it finishes. Without a
            // weakness, cards are dealt right away.
            if (currentEnemyEntity != null && currentEnemyEntity.hasWeakness && currentEnemyEntity.weakness.Category != null)
            {
                GetView().ShowWeaknessInformativeTag(currentEnemyEntity.weakness.Category, 0, DealCards);
            }
            else
            {
                DealCards();
            }
            GetView().ShowActiveBoost(_gameContext.GetGroup(GameMatcher.Boost).count > 0);
            _levelExplanationPopUpClosed = true;
        }

        private void SubscribeCurrentEnemy()
        {
            _groupCurrentEnemyForTag = _currentEnemyGroup;
            _groupCurrentEnemyForTag.OnEntityAdded += ShowWeaknessInformativeTag;
        }

        private void ShowWeaknessInformativeTag(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            GameEntity currentEnemyEntity = _currentEnemyGroup.GetSingleEntity();
            // Enemies that appear before the level explanation closes get no tag here;
            // OnClosedLevelExplanation shows the first one.
            if (currentEnemyEntity != null && currentEnemyEntity.hasWeakness && currentEnemyEntity.weakness.Category != null && _levelExplanationPopUpClosed)
            {
                GetView().ShowWeaknessInformativeTag(currentEnemyEntity.weakness.Category, 1, delegate { });
            }
        }

        public void DealCards()
        {
            var allDirtyIndexes = new List<int>() { 0, 1, 2, 3 };
            GetView().SetDealedCards(allDirtyIndexes);
            ShowSelectCategory(delegate
            {
                GetView().AnimateDealsCards(allDirtyIndexes);
            });
        }

        public void OnTutorialClicked()
        {
            if (_tutorialShowing)
            {
                GetView().ShowLevelExplanationPopup();
                _tutorialShowing = false;
            }
        }

        public void OnMatchEndedErrorPopUpAccepted()
        {
            GetView().MakeTransitionToMainMenu();
        }

        public void OnFirstLevelEndingDismissed()
        {
            // If the dialog is dismissed before the end request finishes, OnEndMatchSuccess makes
            // the transition.
            _firstLevelEndingDismissed = true;
            if (_endMatchRequestFinished)
            {
                GetView().MakeTransitionToGameOver(MatchResult.Win);
                LogDialogKidnap();
            }
        }

        private void LogDialogKidnap()
        {
            _eventLogger.LogEvent(EventName.DialogKidnap);
        }

        private void LogGiveUp()
        {
            _eventLogger.LogAddUserProperty(UserPropertyName.GamesGaveUp, 1);
        }

        /// <summary>
        /// Snapshot of one dealt card as built by RefreshNext4Questions. Damage, unit count,
        /// weakness and knocked-out state are worked out at deal time and are not refreshed
        /// afterwards.
        /// </summary>
        public class CategoryQuestionId
        {
            public long Id;
            public string Category;
            public QuestionDifficulty Difficulty;
            public int Damage;
            public int UnitCount;
            public bool IsWeaknessToCategory;
            public bool IsKnockedOut;
        }
    }
}
