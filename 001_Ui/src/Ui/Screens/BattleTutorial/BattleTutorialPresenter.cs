/*
 * Runs the first-match tutorial as a linear state machine over TutorialStep, telling the view what
 * to show at each step and logging analytics events. Start subscribes to two Entitas groups and
 * schedules the Welcome step half a second later, and DetachView must be called to remove those
 * subscriptions. Welcome and PointAtDome advance when the message is tapped, DragCard when a card
 * is dragged, UnitCost after enough accumulated delta time, and AnswerQuestion when an
 * AnswerQuestion entity appears. Each advance moves to the next enum value, so enum order is step
 * order.
 */
using System;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Ui.Base;
using DG.Tweening;
using Entitas;

namespace Ui.Screens.BattleTutorial
{
    public class BattleTutorialPresenter : BasePresenter<IBattleTutorialView>
    {
        /// <summary>
        /// Members are listed in the order they run. EndTutorialStep adds one to the current value,
        /// so reordering the members reorders the tutorial.
        /// </summary>
        private enum TutorialStep
        {
            Welcome,
            PointAtDome,
            DragCard,
            UnitCost,
            AnswerQuestion,
            Ended
        }

        private const int SpawnedUnitsCountTarget = 2;
        /// <summary>
        /// Accumulated delta must be strictly greater than this before UnitCost ends, in whatever
        /// unit deltaTime.Value.ToFloat returns.
        /// </summary>
        private const int ElapsedTimeTarget = 10;

        private readonly GameContext _gameContext;
        private readonly InputContext _inputContext;

        /// <summary>
        /// True only while a step's message is shown and that step has not ended. Taps are ignored
        /// while it is false, both before the delayed Welcome step and after Ended.
        /// </summary>
        private bool _isShowingTutorialMessage;
        private TutorialStep _currentTutorialStep;
        private readonly IEventLogger _eventLogger;

        private int _spawnedUnitsCount;
        /// <summary>
        /// Summed only while the current step is UnitCost.
        /// </summary>
        private float _elapsedTimeSinceFirstUnitPlayed;

        public BattleTutorialPresenter(Contexts contexts, IEventLogger eventLogger)
        {
            _gameContext = contexts.game;
            _inputContext = contexts.input;
            _eventLogger = eventLogger;
        }

        /// <summary>
        /// Removes the handlers added in Start. Without this call, the presenter keeps receiving
        /// group events after the view is gone.
        /// </summary>
        public void DetachView()
        {
            UnsubscribeFromEvents();
        }

        public void Start()
        {
            SubscribeToEvents();

            GetView().ShowQuestion(false);
            // Until this callback fires, _currentTutorialStep holds its default Welcome value but
            // no message is flagged, so taps do nothing.
            DOTween.Sequence().SetDelay(0.5f).AppendCallback(DelayFirstTutorialStep);
        }

        public void DelayFirstTutorialStep()
        {
            SetTutorialStep(TutorialStep.Welcome);
        }

        /// <summary>
        /// Advances only the steps that progress on a tap (Welcome and PointAtDome), and only while
        /// their message is showing.
        /// </summary>
        public void TutorialMessageClicked()
        {
            if (_isShowingTutorialMessage && !StepRequiresActionToProgress(_currentTutorialStep))
            {
                EndTutorialStep();
            }
        }

        /// <summary>
        /// Any drag shows the energy fill effect and clears highlights, but only a drag during
        /// DragCard ends the step.
        /// </summary>
        public void CardDragged()
        {
            GetView().ShowEnergyFillEffect();
            GetView().HideHighlights();
            if (_currentTutorialStep == TutorialStep.DragCard)
            {
                EndTutorialStep();
            }
        }

        /// <summary>
        /// Steps listed here ignore taps and wait for their own trigger: a card drag, elapsed time,
        /// or an answered question.
        /// </summary>
        private bool StepRequiresActionToProgress(TutorialStep step)
        {
            return step == TutorialStep.AnswerQuestion
                   || step == TutorialStep.DragCard
                   || step == TutorialStep.UnitCost;
        }

        private void SubscribeToEvents()
        {
            _gameContext.GetGroup(GameMatcher.AnswerQuestion).OnEntityAdded += OnQuestionAnswered;
            _inputContext.GetGroup(InputMatcher.DeltaTime).OnEntityAdded += OnTimeElapsed;
        }

        private void UnsubscribeFromEvents()
        {
            _gameContext.GetGroup(GameMatcher.AnswerQuestion).OnEntityAdded -= OnQuestionAnswered;
            _inputContext.GetGroup(InputMatcher.DeltaTime).OnEntityAdded -= OnTimeElapsed;
        }

        /// <summary>
        /// Clearing the flag matters for Ended, which shows no message. After Ended, taps no longer
        /// reach this method, which would otherwise step past the last enum value and hit the
        /// default case's exception.
        /// </summary>
        private void EndTutorialStep()
        {
            _isShowingTutorialMessage = false;
            SetTutorialStep(_currentTutorialStep + 1);
        }

        /// <summary>
        /// The flag is set only after the view has displayed the message.
        /// </summary>
        private void ShowTutorialMessage(Action tutorialMessage)
        {
            tutorialMessage();
            _isShowingTutorialMessage = true;
        }

        /// <summary>
        /// Applies the view state for the new step. UnitCost logs no analytics event. Ended
        /// unblocks input and hides the message without flagging one, which stops any further
        /// tap-driven advance.
        /// </summary>
        private void SetTutorialStep(TutorialStep tutorialStep)
        {
            _currentTutorialStep = tutorialStep;

            switch (tutorialStep)
            {
                case TutorialStep.Welcome:
                    GetView().ShowQuestion(false);
                    GetView().DisableHandView();
                    ShowTutorialMessage(GetView().ShowWelcomeMessage);
                    LogEventTutorial(EventName.TutorialFirstMatchWelcome);
                    break;
                case TutorialStep.PointAtDome:
                    GetView().ShowDomeHighlight(true);
                    ShowTutorialMessage(GetView().ShowDomeMessage);
                    LogEventTutorial(EventName.TutorialFirstMatchEnemyTower);
                    break;
                case TutorialStep.DragCard:
                    GetView().ShowDomeHighlight(false);
                    GetView().ShowCardPointer(true);
                    GetView().HighlightHandView();
                    // Input is unblocked so the player can drag a card, and a drag is the only way
                    // this step ends.
                    GetView().UnblockAllInput();
                    ShowTutorialMessage(GetView().ShowDragCardMessage);
                    LogEventTutorial(EventName.TutorialFirstMatchSendTroop);
                    break;
                case TutorialStep.UnitCost:
                    GetView().ShowCardPointer(false);
                    ShowTutorialMessage(GetView().ShowUnitCostMessage);
                    break;
                case TutorialStep.AnswerQuestion:
                    GetView().ShowQuestion(true);
                    // Cards are disabled again so that answering the question is the only way
                    // forward.
                    GetView().DisableHandView();
                    ShowTutorialMessage(GetView().ShowAnswerQuestionMessage);
                    LogEventTutorial(EventName.TutorialFirstMatchAnswerQuestion);
                    break;
                case TutorialStep.Ended:
                    GetView().UnblockAllInput();
                    GetView().HideTutorialMessage();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(tutorialStep), tutorialStep, null);
            }
        }

        /// <summary>
        /// Called when an entity joins the AnswerQuestion group; answers arriving in any other step
        /// are ignored.
        /// </summary>
        private void OnQuestionAnswered(IGroup<GameEntity> @group, GameEntity entity, int index, IComponent component)
        {
            if (_currentTutorialStep == TutorialStep.AnswerQuestion)
            {
                EndTutorialStep();
            }
        }

        /// <summary>
        /// Called for each entity added to the DeltaTime group. For example, with deltas of 0.5 the
        /// sum is 10 after 20 additions, which is not above the target, so the 21st addition (10.5)
        /// ends the step.
        /// </summary>
        private void OnTimeElapsed(IGroup<InputEntity> @group, InputEntity entity, int index, IComponent component)
        {
            if (_currentTutorialStep != TutorialStep.UnitCost)
            {
                return;
            }

            _elapsedTimeSinceFirstUnitPlayed += entity.deltaTime.Value.ToFloat();
            if (_elapsedTimeSinceFirstUnitPlayed > ElapsedTimeTarget)
            {
                EndTutorialStep();
            }
        }

        private void LogEventTutorial(EventName eventName)
        {
            _eventLogger.LogEvent(eventName);
        }
    }
}
