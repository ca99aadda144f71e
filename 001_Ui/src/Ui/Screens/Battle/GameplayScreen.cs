/*
 * Drives the battle screen of a trivia match: the question card, the answer buttons, the timer,
 * the category tokens and four unit cards. It also forwards every player input to a
 * GameplayPresenter. Start pulls services from the application component, builds the presenter,
 * attaches itself as its view, caches the editor layout and wires the buttons. After that the
 * presenter calls the public IGameplayView methods. Animations run as DOTween sequences built
 * through CreateSequence, and most report their end back to the presenter. Category tokens are
 * wrapped in CardContainer objects that run the deal-and-flip animation and then re-apply the
 * token status. Screen transitions detach the presenter before closing, and OnDestroy tears down
 * the game controller that Start initialized.
 */
namespace Ui.Screens.Battle
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Assets.Scripts.Data.Log.Amplitude;
	using Assets.Scripts.Domain;
	using Assets.Scripts.Domain.Model;
	using Assets.Scripts.Domain.Repository;
	using Assets.Scripts.Extensions;
	using Assets.Scripts.Localization;
	using Assets.Scripts.Ui;
	using Assets.Scripts.Ui.Base;
	using Assets.Scripts.Ui.Screens.Base;
	using Assets.Scripts.Ui.Widgets;
	using Assets.Scripts.Utils;
	using DeterministicSimulation;
	using DG.Tweening;
	using Domain.Model;
	using Domain.Service;
	using Domain.UseCase;
	using Garvotor.Logger;
	using Garvotor.Mission.Presentation;
	using Garvotor.Tutorial;
	using Game;
	using Game.Mission;
	using Game.Setup;
	using Injection;
	using Injection.Components;
	using Mission.Domain.UseCases;
	using Sound;
	using UniRx;
	using UnityEngine;
	using UnityEngine.UI;

	using global::Utils;
	using LevelObjective;
	using Newtonsoft.Json.Converters;
	using Quit;
	using Screens.Welcome;
	using Ui.Screens.Battle.TopBar;
	using Ui.Widgets;
	using UnityEngine.Events;
	using UnityEngine.SocialPlatforms;

	public class GameplayScreen : BaseUIScreen<IGameplayView>, IGameplayView
	{
		private const string CardsContainerName = "CardContainer";
        private const string ErrorPopUpTitleLocalizationTemplateKey = "TID_sorry";
        private const string ErrorPopUpBodyLocalizationTemplateKey = "TID_match_ended_connection_error";
        private const string PopUpAcceptLocalizationTemplateKey = "TID_accept";
        /// <summary>
        /// Number of unit card slots that CreateCards builds; valid slot positions are 0 to 3.
        /// </summary>
        private const int TotalCards = 4;
		public Text CategoryText;
        public Text QuestionText;
	    public RectTransform QuestionTextContainer;
	    public Text QuestionResultText;
	    public Text QuestionTime;
	    public Text LevelText;
	    [SerializeField] private Slider _questionTimeSlider;
	    [SerializeField] private Image _questionTimeFill;
	    [SerializeField] private Image _frozenTimeEffect;
        public GameObject HitpointsContainer;

	    [HideInInspector]
	    public BattleCardView[] Cards;
	    public Button[] powerUpButtons;
        public AnswerButtonView[] AnswerButtons;

	    private GameplayPresenter _gameplayPresenter;

        public GameObject CardPrefab;
        public GameObject Hand;

        [SerializeField] private GameObject FirstLevelEndMessage;
        [SerializeField] private GameObject BattleTopBar;
        [SerializeField] private GameObject LowerHalf;

        [SerializeField] private Image _questionBackground;
        [SerializeField] private Image _questionCardBackground;

        [SerializeField] private Button _firstLevelEndScreenButton;

        [SerializeField] private GameObject _secondChanceActiveEffect;
        [SerializeField] private ParticleSystem _extraTimeEffect;
        [SerializeField] private ParticleSystem _skipQuestionEffect;
        [SerializeField] private GameObject _activeBoostEffect;

        private GameObject _healthCanvasContainer;

        private float _elapsedTime;
        private ISoundManager _soundFxManager;
        private ISoundManager _musicManager;
        private GameContext _gameContext;
        private CheatCodesInfo _cheatCodes;
        private ILocalizationManager _localizationManager;

        private string _correct;
        private string _incorrect;
        private const string CorrectKey = "TID_answers_correct";
        private const string IncorrectKey = "TID_answers_incorrect";

        /// <summary>
        /// The question and answer layout values below are captured in Start before any animation
        /// moves the widgets, so every in-animation can return them to their editor positions and
        /// scales.
        /// </summary>
        private Vector2 _questionTargetPosition;
        private Vector3 _questionTargetScale;
        private Vector2[] _answerButtonTargetPosition;
        private Vector3[] _answerButtonTargetScale;

        private GetCurrentWorldUseCase _getCurrentWorldUseCase;

        [SerializeField] CategoryConfig[] _categoryImages;
        [SerializeField] private GameObject _categoriesContainer;
        [SerializeField] private CategoryToken[] _categoryTokens;
        [SerializeField] private CategoryContainerView _categoryContainerView;

	    [SerializeField] private WeankessInformativeTag _wearknessInformativeTag;
	    [SerializeField] private Button _quitButton;
	    [SerializeField] private MissionProgressCounterView _missionProgressCounterContainer;

        private Dictionary<string, Color> _categoryColors;
        private GameController _gameController;

        /// <summary>
        /// World-space Y of the hitpoints popup as laid out in the scene; ShowHitpoints resets to
        /// it before each float-up.
        /// </summary>
        private float _hitpointsInitialPosY;
        private Text _hitpointsText;

	    /// <summary>
	    /// One CardContainer per category token, in the same order as _categoryTokens, so the deal
	    /// indices used below address both lists alike.
	    /// </summary>
	    private List<CardContainer> _cardContainers;
	    /// <summary>
	    /// Built lazily by GetCategory on first use.
	    /// </summary>
	    private Dictionary<string, string> _categoryTexts;
	    /// <summary>
	    /// Every sequence made by CreateSequence, kept so DisposeAllSequences can kill them
	    /// together.
	    /// </summary>
	    private List<Sequence> _disposableSequences;

		private void Start()
        {
            base.Start();

	        _disposableSequences = new List<Sequence>();

	        IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
	        IQuestionRepository questionRepository = applicationComponent.GetQuestionRepository();
            IEventLogger eventLogger = applicationComponent.GetAmplitudeEventLogger();
	        IPlayerRepository playerRepository = applicationComponent.GetPlayerRepository();
	        ITutorialManager tutorialManager = applicationComponent.GetTutorialManager();
	        ISelectedLevelRepository selectedLevelRepository = applicationComponent.GetSelectedLevelRepository();
	        Contexts contexts = applicationComponent.GetContexts();
	        EndMatchUseCase endMatchUseCase = applicationComponent.GetEndMatchUseCase();
	        MissionUseCases missionUseCases = applicationComponent.GetMissionUseCases();
	        IMissionService missionService = applicationComponent.GetMissionService();
	        _localizationManager = applicationComponent.GetLocalizationManager();
	        _getCurrentWorldUseCase = applicationComponent.GetGetCurrentWorldUseCase();
	        _gameContext = contexts.game;
	        _gameController = applicationComponent.GetGameController();
	        _soundFxManager = applicationComponent.GetSoundFxManager();
	        _musicManager = applicationComponent.GetMusicManager();
	        _cheatCodes = applicationComponent.GetApplicationProxy().GetCheatCodesInfo();

	        // The presenter gets the repositories and use cases here, while the view keeps only
	        // the services it uses itself.
	        _gameplayPresenter = new GameplayPresenter(playerRepository, questionRepository, eventLogger, contexts,
                tutorialManager, selectedLevelRepository,
	            endMatchUseCase, missionUseCases,
	            missionService);

            _gameplayPresenter.AttachView(this);

            _gameplayPresenter.OnViewStart();

            // Captured after OnViewStart and before the question is hidden or moved, so the stored
            // values are the editor layout.
            _questionTargetPosition = QuestionTextContainer.anchoredPosition;
            _questionTargetScale = QuestionTextContainer.localScale;

	        _questionTimeSlider.value = 0;

	        CreateCards();
			ShowQuestion(false);
            ShowAnswerButtons(false);

            ShowCheatsScreen();


            _answerButtonTargetPosition = new Vector2[AnswerButtons.Length];
            _answerButtonTargetScale = new Vector3[AnswerButtons.Length];
            // Each button's layout is cached alongside its listener. The index is copied to a
            // local first because a C# for-loop variable is shared by all lambdas, so every button
            // would otherwise report AnswerButtons.Length.
            for (var i = 0; i < AnswerButtons.Length; i++)
            {
	            int index = i;
	            AnswerButtons[i].onClick.AddListener(() => OnAnswerButtonClicked(index));
                _answerButtonTargetPosition[i] = AnswerButtons[i].RectTransform.anchoredPosition;
                _answerButtonTargetScale[i] = AnswerButtons[i].RectTransform.localScale;
            }
            _musicManager.StopBySoundId(SoundsId.MenuSong);
            PlayArenaMusic();
            _correct = _localizationManager.GetText(CorrectKey);
            _incorrect = _localizationManager.GetText(IncorrectKey);

	        // The callback runs when a token's flip animation ends: the token's card status is
	        // reset and re-applied with no delay, so weakness or knockout effects show as soon as
	        // the card turns face up.
	        InitializeCardContainers(cardContainer =>
	        {
		        cardContainer.GetCategoryToken().View.ResetCardStatus();
				RefreshCategoryCardStatus(cardContainer.GetCategoryToken(), 0);
	        });

            // The hitpoints label is found by child name, so renaming that child in the prefab
            // breaks this lookup.
            _hitpointsText = HitpointsContainer.transform.Find("HitPointsText").GetComponent<Text>();
	        _hitpointsInitialPosY = HitpointsContainer.transform.position.y;

            HideQuestionTime();
	        _quitButton.onClick.AddListener(QuitLevelListener);
            // Paired with TearDown in OnDestroy.
            _gameController.Initialize();

            _firstLevelEndScreenButton.onClick.AddListener(_gameplayPresenter.OnFirstLevelEndingDismissed);
		}

	    /// <summary>
	    /// Every sequence built here is registered for DisposeAllSequences. Tweens started directly
	    /// elsewhere, such as the colour fades, the hitpoints float and the CardContainer deal, are
	    /// not tracked.
	    /// </summary>
	    private Sequence CreateSequence() {
		    var sequence = DOTween.Sequence();
		    _disposableSequences.Add(sequence);
		    return sequence;
	    }

	    public void ShowMissionProgressCounter(bool show)
		{
			_missionProgressCounterContainer.gameObject.SetActive(show);
		}

	    public void ShowMissionAsset(IMissionAssets missionAssets)
	    {
			missionAssets.GetMissionIcon().IfSome(_missionProgressCounterContainer.SetIcon);
	    }

	    /// <summary>
	    /// Kill(false) stops the tweens without jumping them to their end, so their OnComplete
	    /// callbacks, which notify the presenter, do not run.
	    /// </summary>
	    public void DisposeAllSequences()
	    {
			_disposableSequences.ForEach(sequence => sequence.Kill(false));
	    }

        public void HideSecondChanceActiveEffect()
	    {
			_secondChanceActiveEffect.SetActive(false);
	    }

	    /// <summary>
	    /// Alpha is time divided by 5, clamped to 0 to 0.5. For example, time 1 gives 0.2, and time
	    /// 3 gives 0.6, which is capped at 0.5.
	    /// </summary>
	    public void SetFrozenTime(float time)
	    {
		    _frozenTimeEffect.gameObject.SetActive(true);
		    float alphaPercent = time / 5f;
		    _frozenTimeEffect.color = _frozenTimeEffect.color.WithAlpha(Mathf.Clamp(alphaPercent, 0, .5f));
	    }

        /// <summary>
        /// Opens the quit confirmation on top of this screen; on accept it closes the popup and
        /// asks the presenter to finish the match.
        /// </summary>
        private void QuitLevelListener()
        {
            var quitLevelUIScreen = UiManager.ShowScreenOnTop("QuitLevelPopUp", true);
            var quitLevelPopUp = quitLevelUIScreen.GetLoadedGameObject().GetComponent<QuitLevelPopUp>();

	        var quitLevelPopUpSubscription = quitLevelPopUp.SubscribeToAccept().Subscribe(unit =>
	        {
				quitLevelPopUp.Close();
				_gameplayPresenter.FinishMatch();
	        });
        }

	    public void ShowLevelExplanationPopup()
		{
			// Both the close button and the shaded background dismiss the popup through the same
			// presenter call.
			var levelObjectivePopUpUIScreen = UiManager.ShowScreen("LevelObjectivePopup", true);
			var levelObjectivePopUp = levelObjectivePopUpUIScreen.GetLoadedGameObject().GetComponent<LevelObjectivePopup>();
	        levelObjectivePopUp.CloseButton.onClick.AddListener(OnClosedButton);
	        levelObjectivePopUp.ShadowBackground.onClick.AddListener(OnClosedButton);
		}

		private void OnClosedButton()
	    {
			_gameplayPresenter.OnClosedLevelExplanation();
	    }

	    /// <summary>
	    /// Colours and labels the tag for the category, then, after initialDelay, slides it to x =
	    /// -830 in 0.7 s, holds for 2 s, slides back to 0 in 0.7 s and calls onComplete. That is
	    /// 3.4 s after the delay.
	    /// </summary>
	    public void ShowWeaknessInformativeTag(string category, float initialDelay, TweenCallback onComplete)
		{
	        var foregroundColor = GetCategoryForegroundColor(category);
	        _wearknessInformativeTag.SetBackgroundColor(foregroundColor);
	        _wearknessInformativeTag.SetWeaknessText(category);
	        _wearknessInformativeTag.SetCategoryIcon(category);
	        var sequence = CreateSequence()
				.SetDelay(initialDelay)
				.Append(_wearknessInformativeTag.GetComponent<RectTransform>().DOAnchorPosX(-830, .7f))
				.Append(_wearknessInformativeTag.GetComponent<RectTransform>().DOAnchorPosX(0, .7f).SetDelay(2f))
				.OnComplete(onComplete);
		}

	    /// <summary>
	    /// Reports the choice to the presenter first, then plays the selection sound.
	    /// </summary>
	    private void CategorySelected(GameplayPresenter.CategoryQuestionId categoryQuestion)
	    {
		    _gameplayPresenter.CategorySelected(categoryQuestion);
		    _soundFxManager.Play(SoundsId.CategorySelected);
	    }

	    private void ShowCheatsScreen()
	    {
	    }

        /// <summary>
        /// The time bar fill is set at once, while the card and background colours fade over 0.6 s.
        /// </summary>
        public void SetCategoryColor(string nextQuestionCategory)
	    {
	        _questionBackground.gameObject.SetActive(true);
	        _questionBackground.color = Color.white;
	        _questionTimeFill.color = GetCategoryForegroundColor(nextQuestionCategory);
            _questionCardBackground.DOColor(GetCategoryForegroundColor(nextQuestionCategory), 0.6f);
	        _questionBackground.DOColor(GetCategoryBackgroundColor(nextQuestionCategory), 0.6f);
	    }

	    /// <summary>
	    /// categoriesWithIds is indexed in step with _categoryTokens, so it must hold at least as
	    /// many entries as there are tokens. Token i shows entry i, and each status refresh starts
	    /// after 1 s.
	    /// </summary>
	    public void ShowCategories(List<GameplayPresenter.CategoryQuestionId> categoriesWithIds)
	    {
		    StopIdleCardAnimation();
			_categoriesContainer.SetActive(true);
			var categoryTokensToAnimate = new List<GameplayPresenter.CategoryQuestionId>();
		    for (var index = 0; index < _categoryTokens.Length; index++)
		    {
			    var categoryToken = _categoryTokens[index];
			    var categoryQuestion = categoriesWithIds[index];
			    categoryToken.View.SetCategoryQuestion(categoryQuestion);
				RefreshCategoryCardStatus(categoryToken, 1f);
			    categoryTokensToAnimate.Add(categoryQuestion);
		    }
		    AppendIdleCardAnimation(categoryTokensToAnimate);
	    }

	    /// <summary>
	    /// Knockout takes priority over weakness; a token that is neither gets the plain face at
	    /// once, with no animation.
	    /// </summary>
	    private void RefreshCategoryCardStatus(CategoryToken token, float delay)
	    {
		    if (token.View.GetCategoryQuestionId().IsKnockedOut)
		    {
			    SetCategoryTokenWhenIsKnockout(token, delay);
		    }
		    else if (token.View.GetCategoryQuestionId().IsWeaknessToCategory)
		    {
			    SetCategoryTokenWhenIsWeakToCategory(token, delay);
		    }
		    else
		    {
				SetCategoryTokenWhenIsNormal(token);
		    }
	    }

	    /// <summary>
	    /// Fills the token face from its CategoryQuestionId and adds a click listener. Listeners
	    /// added here stay until HideCategories removes them all, so a token refreshed twice in
	    /// between carries two listeners.
	    /// </summary>
	    private void SetCategoryTokenWhenIsNormal(CategoryToken token)
	    {
		    var categoryQuestionId = token.View.GetCategoryQuestionId();
			var category = categoryQuestionId.Category;
			var image = GetForeground(categoryQuestionId, category);
			token.View.SetImage(image);
		    token.View.SetTotalDamage(categoryQuestionId.Damage);
		    token.View.SetKnocked(categoryQuestionId.IsKnockedOut);
			token.Button.onClick.AddListener(() => CategorySelected(categoryQuestionId));

		    switch (categoryQuestionId.Difficulty)
		    {
				case QuestionDifficulty.Easy:
					token.View.ShowEasyDifficulty();
					break;
				case QuestionDifficulty.Medium:
					token.View.ShowNormalDifficulty();
					break;
				case QuestionDifficulty.Hard:
					token.View.ShowHardDifficulty();
					break;
				// Any difficulty other than Easy, Medium or Hard throws.
				default:
				    throw new ArgumentOutOfRangeException();
		    }
	    }

	    /// <summary>
	    /// Plays the weakness animation after delay. One second later the normal face is applied,
	    /// then the image is swapped for the super variant, but only if the token is still active.
	    /// </summary>
	    private void SetCategoryTokenWhenIsWeakToCategory(CategoryToken token, float delay)
	    {
		    CreateSequence().AppendCallback(() => token.View.PlayAnimateWeakness())
				.SetDelay(delay);

		    CreateSequence().AppendCallback(() =>
			    {
				    SetCategoryTokenWhenIsNormal(token);
				    if (token.View.gameObject.activeSelf)
				    {
					    token.View.SetImage(GetCategoryImageWithSuper(token.View.GetCategoryQuestionId().Category));
				    }
			    })
			    .SetDelay(delay + 1);
	    }

	    /// <summary>
	    /// Same one-second pattern as the weakness case, without an image swap afterwards.
	    /// </summary>
	    private void SetCategoryTokenWhenIsKnockout(CategoryToken token, float delay)
	    {
			CreateSequence().AppendCallback(() => token.View.PlayAnimateKnockout())
				.SetDelay(delay);

		    CreateSequence().AppendCallback(() => { SetCategoryTokenWhenIsNormal(token); })
			    .SetDelay(delay + 1);
	    }

	    /// <summary>
	    /// Highlights the token with the highest Damage. OrderByDescending is stable, so on a tie
	    /// the earliest entry in the list wins. An empty list, or no token with a matching question
	    /// id, makes First throw.
	    /// </summary>
	    private void AppendIdleCardAnimation(List<GameplayPresenter.CategoryQuestionId> categoryTokensToAnimate)
	    {
		    var categoryQuestionId = categoryTokensToAnimate.OrderByDescending(category => category.Damage).First();
			_categoryTokens.First(token => token.View.GetQuestionId() == categoryQuestionId.Id).View
				.PlayTouchMeEffect();
	    }

	    private void StopIdleCardAnimation()
		{
			_categoryTokens
				.ForEach(categoryToken => categoryToken.View.PauseTouchMeEffect());
		}

	    /// <summary>
	    /// A category that has at least one unit (UnitCount &gt; 0) shows its with-unit art;
	    /// otherwise the plain art is shown.
	    /// </summary>
	    private Sprite GetForeground(GameplayPresenter.CategoryQuestionId categoryQuestion, string category)
	    {
		    return categoryQuestion.UnitCount > 0
			    ? GetCategoryImageWithUnit(category)
			    : GetCategoryImage(category);
	    }

	    private Sprite GetCategoryImage(string category)
	    {
		    return GetCategoryConfig(category).Image;
	    }

	    private Sprite GetCategoryImageWithUnit(string category)
	    {
		    return GetCategoryConfig(category).ImageWithUnit;
	    }

	    private Sprite GetCategoryImageWithSuper(string category)
	    {
		    return GetCategoryConfig(category).ImageWithSuper;
	    }

	    /// <summary>
	    /// Exact, case-sensitive match on the configured name; a category with no config makes
	    /// First throw, which affects every image and colour getter below.
	    /// </summary>
	    private CategoryConfig GetCategoryConfig(string category)
	    {
		    return _categoryImages.First(categoryImage => categoryImage.Name.Equals(category));
	    }

	    /// <summary>
	    /// Removing all listeners here is what keeps the listeners added by
	    /// SetCategoryTokenWhenIsNormal from piling up across rounds.
	    /// </summary>
	    public void HideCategories()
	    {
		    foreach (var token in _categoryTokens)
		    {
				token.Button.onClick.RemoveAllListeners();
		    }
			_categoriesContainer.SetActive(false);
	    }

	    public void ShowActiveBoost(bool show)
	    {
		    _activeBoostEffect.gameObject.SetActive(show);
	    }

	    private Color GetCategoryBackgroundColor(string nextQuestionCategory)
	    {
	        return GetCategoryConfig(nextQuestionCategory).BackgroundColor;
	    }

	    private Color GetCategoryForegroundColor(string nextQuestionCategory)
	    {
	        return GetCategoryConfig(nextQuestionCategory).ForegroundColor;
	    }

	    /// <summary>
	    /// The timer label is visible only when its GameObject is active, controlled here, and its
	    /// Text component is enabled, controlled by the private Show and Hide methods.
	    /// </summary>
	    public void ShowQuestionTime(bool show)
	    {
		    QuestionTime.gameObject.SetActive(show);
	    }

	    public void DisableAnswer(int index)
	    {
		    AnswerButtons[index].SetDisabled(true);
	    }

	    public void EnablePowerUpsButtons()
	    {
			foreach (var button in powerUpButtons)
			{
				button.interactable = true;
			}
		}

	    public void DisablePowerUpsButtons()
	    {
		    foreach (var button in powerUpButtons)
		    {
				button.interactable = false;
		    }
	    }

	    public void PlayArenaMusic()
	    {
	        _musicManager.Play(_getCurrentWorldUseCase.Get().BackgroundMusic, SoundActions.IgnoreIfPlaying);
	    }

	    /// <summary>
	    /// Each card is wrapped in a new GameObject with a RectTransform, and that wrapper is
	    /// parented to Hand. The scale is reset to one after parenting because SetParent keeps the
	    /// world scale by default.
	    /// </summary>
	    private void CreateCards()
	    {
			Cards = new BattleCardView[TotalCards];

			for (var i = 0; i < TotalCards; ++i)
			{
				var cardsContainer = Hand.transform;

				var cardContainer = new GameObject(CardsContainerName);
				cardContainer.AddComponent<RectTransform>();

				var card = Instantiate(CardPrefab);
				card.transform.SetParent(cardContainer.transform);

				cardContainer.transform.SetParent(cardsContainer);
				cardContainer.transform.localScale = Vector3.one;

				Cards[i] = card.GetComponent<BattleCardView>();
				Cards[i].SlotPosition = i;
			}
		}

        /// <summary>
        /// Fades the question text back in over 0.1 s, then clears the result label and answer
        /// colours.
        /// </summary>
        public void AnimateQuestionReShow()
	    {
		    var sequence = CreateSequence();
		    sequence.Insert(0f, QuestionText.DOFade(1f, 0.1f));
		    sequence.OnComplete(ClearQuestionResult);
		}

        /// <summary>
        /// The slot methods below index Cards directly and need a slot from 0 to 3; only
        /// SetCardAvailable checks the bound.
        /// </summary>
        public void UpdateCardSlotCoolDown(int slotPosition, float ratio)
        {
            Cards[slotPosition].UpdateCardUnitCoolDown(ratio);
        }

        public void ReturnCard(int slotPosition, bool hide)
        {
            Cards[slotPosition].ReturnCard(hide);
        }

        public void DoCardInAnimation(int slotPosition)
        {
            Cards[slotPosition].DoInAnimation();
            _soundFxManager.Play(SoundsId.CardReady);
        }

        public void SetUnit(int slotPosition, string cardCode, int cost)
        {
            var card = Cards[slotPosition];
            card.SetCard(cardCode, cost);
        }

        public void SetCardAvailable(int slotPosition, bool available)
		{
			if (slotPosition < Cards.Length)
			{
				var card = Cards[slotPosition];
				card.SetAvailable(available);
			}
		}

		public void SetQuestionText(string question)
        {
            QuestionText.text = question;
        }

        /// <summary>
        /// Fills min(answers, buttons) entries. Buttons beyond the answers supplied keep their
        /// previous text and interactable state.
        /// </summary>
        public void SetAnswers(string[] answers)
        {
            for (int i = 0; i < Math.Min(answers.Length, AnswerButtons.Length); i++)
            {
                AnswerButtons[i].SetAnswer(answers[i]);
                AnswerButtons[i].interactable = true;
            }
        }

	    public void ShowQuestion(bool show)
        {
            QuestionTextContainer.gameObject.SetActive(show);
        }

        public void ClearQuestionResult()
        {
            QuestionResultText.gameObject.SetActive(false);
            foreach (var answerButton in AnswerButtons)
            {
                answerButton.ClearAnswerColor();
            }
        }

        public void ShowCorrectQuestionResult()
        {
            ShowQuestionResultPopUp(_correct, Colors.CorrectAnswer, SoundsId.RightAnswer);
        }

        public void ShowIncorrectQuestionResult()
        {
            ShowQuestionResultPopUp(_incorrect, Colors.IncorrectAnswer, SoundsId.WrongAnswer);
        }

		public void ShowTimeUpQuestionResult()
		{
			ShowQuestionResultPopUp("SE ACABÓ EL TIEMPO", Colors.YellowColor, SoundsId.WrongAnswer);
		}

		public void ShowSecondChance()
        {
			ShowQuestionResultPopUp("¡Vuelve a intentarlo!", Colors.RarityEpicColor, SoundsId.WrongAnswer);
        }

        public void ShowQuestionSkipped()
        {
            _skipQuestionEffect.Play();
        }

        /// <summary>
        /// Shared by every result message: the label is shown with the text and colour given, and
        /// the sound is played. ClearQuestionResult hides the label again.
        /// </summary>
        private void ShowQuestionResultPopUp(string text, Color color, SoundsId sound)
		{
			QuestionResultText.gameObject.SetActive(true);
			QuestionResultText.text = text;
			QuestionResultText.color = color;
			_soundFxManager.Play(sound);
        }

	    public void HighlightAnswerButton(int answerIndex, bool answeredCorrectly)
	    {
		    AnswerButtons[answerIndex].SetCorrectAnswer(answeredCorrectly);
	    }

		public void AnimateQuestionIn()
	    {
			AnimateQuestionIn(() => { });
	    }

	    /// <summary>
	    /// Resets the frozen-time overlay and text opacity, then starts the container at (0, 150).
	    /// The container moves down to its cached Y over 0.3 s while the text fades in from
	    /// transparent.
	    /// </summary>
	    public void AnimateQuestionIn(TweenCallback onCompleteAction)
	    {
	        _frozenTimeEffect.gameObject.SetActive(false);
			QuestionText.color = QuestionText.color.Opaque();
		    QuestionTextContainer.localScale = _questionTargetScale;
		    QuestionTextContainer.anchoredPosition = new Vector2(0, 150f);
			var sequence = CreateSequence();
		    sequence.Append(QuestionTextContainer.DOAnchorPosY(_questionTargetPosition.y, 0.3f).SetEase(Ease.OutQuad));
		    sequence.Insert(0f, QuestionText.DOFade(0f, 0.3f).From());
		    sequence.OnComplete(onCompleteAction);
	    }

	    /// <summary>
	    /// Button i starts at x = 1000 after i × 0.1 s. It slides to its cached x and fades in over
	    /// 0.3 s, then scales to its cached scale over 0.2 s. With four buttons the last one ends
	    /// at 0.3 + 0.3 + 0.2 = 0.8 s.
	    /// </summary>
	    public void AnimateAnswerButtonsIn(int correctAnswerIndex)
	    {
		    var sequence = CreateSequence();
		    for (var index = 0; index < AnswerButtons.Length; index++)
		    {
			    var answer = AnswerButtons[index];
			    var targetScale = _answerButtonTargetScale[index];
			    if (answer.RectTransform != null)
			    {
				    var rectTransform = answer.RectTransform;
					rectTransform.anchoredPosition = new Vector2(1000f, rectTransform.anchoredPosition.y);
				    var delay = index * 0.1f;
					answer.image.color = answer.image.color.Opaque();
				    sequence.Insert(delay,
					    rectTransform.DOAnchorPosX(_answerButtonTargetPosition[index].x, 0.3f))
						    .SetEase(Ease.OutQuad);
				    sequence.Insert(delay, answer.image.DOFade(0, 0.3f).From());
				    sequence.Insert(delay + 0.3f, rectTransform.DOScale(targetScale, 0.2f));
                }

			    // All tweens sit on one sequence, so attaching the callback once, on the last
			    // pass, fires it when every button has finished.
			    if (index == AnswerButtons.Length - 1)
			    {
				    sequence.OnComplete(_gameplayPresenter.AnswersInAnimationFinished);
			    }
		    }

		    _soundFxManager.Play(SoundsId.AnswersAppears);
        }

	    public void AnimateQuestionOut()
        {
            var sequence = CreateSequence();
            sequence.Insert(0, QuestionText.DOFade(0f, 0.2f).SetEase(Ease.InBack));
            for (var i = 0; i < AnswerButtons.Length; i++)
            {
                // Button i leaves after (i + 1) × 0.1 s, sliding to x = -3000 and fading over 0.2
                // s.
                var delay = (i + 1) * 0.1f;
                var image = AnswerButtons[i].image;
                // Adding Color.black raises alpha by 1, so each button fades from fully opaque
                // even if an earlier tween left it transparent.
                image.color = image.color + Color.black;
                sequence.Insert(delay, AnswerButtons[i].RectTransform.DOAnchorPosX(-3000f, 0.2f).SetEase(Ease.InQuad));
                sequence.Insert(delay, AnswerButtons[i].image.DOFade(0f, 0.2f));
            }
			// The question container is deactivated right away, not when the sequence ends. The
			// presenter is told once the buttons have left.
			ShowQuestion(false);
			sequence.OnComplete(_gameplayPresenter.QuestionOutAnimationFinished);

	        HideQuestionTime();
        }

	    public void ShowAnswerButtons(bool show)
	    {
	        foreach (var answerButton in AnswerButtons)
	        {
	            answerButton.Show(show);
	        }
	    }

	    /// <summary>
	    /// The presenter is detached before the next screen opens so it can no longer call this
	    /// view while it closes.
	    /// </summary>
	    public void MakeTransitionToGameOver(MatchResult result)
	    {
		    _gameplayPresenter.DetachView();
			UiManager.ShowScreen("MatchOverScreen", result, true);
			CloseScreen();
	    }

	    private void CloseScreen()
	    {
			CloseUI();
	    }

	    public void MakeTransitionToMainMenu()
	    {
		    _gameplayPresenter.DetachView();
		    UiManager.ShowScreen(AppScreens.MainScreen, true);
		    UiManager.ShowDock();
		    UiManager.ShowTopBar();
			CloseScreen();
	    }

		private void OnAnswerButtonClicked(int index)
        {
            _gameplayPresenter.AnswerQuestion(index);
        }

	    public void ShowExtraQuestionsPopUp()
	    {
		    UiManager.ShowScreen("ExtraQuestionsPopUp", true);
	    }

        /// <summary>
        /// Pops the result label in from scale 0 with a bounce over fadeTime. A relative DOScale of
        /// 0 changes nothing and only holds for textDuration. The label then fades out over
        /// fadeTime. Total time is 2 × fadeTime + textDuration.
        /// </summary>
        private Sequence AnimateQuestionResultText(float fadeTime, float textDuration = 0)
        {
	        var sequence = CreateSequence();
	        sequence.Append(QuestionResultText.rectTransform.DOScale(0, fadeTime).From().SetEase(Ease.OutBounce));
	        sequence.Append(QuestionResultText.rectTransform.DOScale(0, textDuration).SetRelative());
	        sequence.Append(QuestionResultText.DOFade(0f, fadeTime).SetEase(Ease.InBack));

			return sequence;
        }

        /// <summary>
        /// 0.5 s in, no hold, 0.5 s out, so 1 s in total. The question text dims to half alpha
        /// during the first 0.125 s.
        /// </summary>
        public void AnimateQuestionResult()
        {
            var sequence = AnimateQuestionResultText(0.5f);
            sequence.Insert(0, QuestionText.DOFade(0.5f, 0.125f));
            sequence.OnComplete(_gameplayPresenter.QuestionResultAnimationFinished);
        }

        public void ShowFirstLevelVictory()
        {
            FirstLevelEndMessage.SetActive(true);
        }

        public void HideUi()
        {
            BattleTopBar.SetActive(false);
            LowerHalf.SetActive(false);
        }

		public void SetQuestionTime(int seconds)
		{
			ShowQuestionTime();
			QuestionTime.text = seconds + "\"";
		}

	    private void HideQuestionTime()
	    {
	        QuestionTime.enabled = false;
	    }

	    private void ShowQuestionTime()
	    {
	        QuestionTime.enabled = true;
	    }

	    /// <summary>
	    /// Makes the slider span the full question time.
	    /// </summary>
	    public void SetQuestionTimeLenght(int seconds)
	    {
	        _questionTimeSlider.value = seconds;
	        _questionTimeSlider.maxValue = seconds;
	    }

	    /// <summary>
	    /// The deterministic fixed-point time is converted to float only for display.
	    /// </summary>
	    public void SetQuestionTimeSliderValue(fint time)
	    {
			_questionTimeSlider.value = time.ToFloat();
	    }

	    public void ShowQuestionTimePowerUp()
	    {
		    _extraTimeEffect.Play();
	    }

	    public void SetLevel(int level)
	    {
	        LevelText.text = $"Nivel {level}";
	    }

	    private void InitializeCardContainers(Action<CardContainer> onCompleteAnimation)
		{
			_cardContainers = new List<CardContainer>();
			foreach (var categoryToken in _categoryTokens)
			{
				_cardContainers.Add(new CardContainer(categoryToken, _categoryContainerView, onCompleteAnimation, _gameContext));
			}
	    }


	    /// <summary>
	    /// Tokens whose index is in dirtyIndex are hidden so AnimateDealsCards can deal them in;
	    /// all other tokens are shown as they are.
	    /// </summary>
	    public void SetDealedCards(List<int> dirtyIndex)
	    {
		    for (var index = 0; index < _cardContainers.Count; index++)
		    {
				if(!dirtyIndex.Contains(index)){
					_cardContainers[index].ShowToken();
				}else{
					_cardContainers[index].HideToken();
				}
		    }
	    }

	    /// <summary>
	    /// Dealing starts only after the background icon animation calls back.
	    /// </summary>
	    public void AnimateDealsCards(List<int> dirtyIndex)
	    {
		    
			DLog.Warning("AnimateDealCards: " + dirtyIndex.Count );
		    _categoryContainerView.AnimateBackgroundIconToDealCard(() =>
		    {
				DealCards(dirtyIndex);
		    });
	    }

	    /// <summary>
	    /// The stagger follows each entry's position in the list, not the card index. For example,
	    /// [1, 3] deals card 1 at 0 s and card 3 at 0.1 s.
	    /// </summary>
	    private void DealCards(List<int> dirtyIndexs)
	    {
			for (int i = 0; i < dirtyIndexs.Count; i++)
			{
				_cardContainers[dirtyIndexs[i]].AnimateCard(0.1f*i);
			}
	    }

        /// <summary>
        /// The Y position is reset first so repeated hits do not start from a half-risen position.
        /// The "-N" label rises 50 units over 2 s and then hides itself.
        /// </summary>
        public void ShowHitpoints(int hitpoints)
		{
			HitpointsContainer.SetActive(true);
			var currentPosition = HitpointsContainer.transform.position;
			currentPosition.y = _hitpointsInitialPosY;
			HitpointsContainer.transform.position = currentPosition;
            _hitpointsText.text = "-" + hitpoints;
            HitpointsContainer.transform.DOMoveY(_hitpointsInitialPosY + 50, 2).
				OnComplete(() => HitpointsContainer.SetActive(false));
        }

        /// <summary>
        /// Reuses the result-label animation with a 1 s hold: 0.5 + 1 + 0.5 = 2 s. The label's text
        /// and visibility come from whatever was shown last.
        /// </summary>
        public void ShowBombPowerUp()
        {
            AnimateQuestionResultText(0.5f, 1);
        }

        public void ShowSecondChanceActivated()
        {
            _secondChanceActiveEffect.SetActive(true);
        }

        public void SetCategoryBackground()
        {
        }

        public void PlayWinFanfare()
	    {
	        _soundFxManager.Play(SoundsId.WinBattle);
	    }

        public void PlayLoseFanfare()
	    {
		    _soundFxManager.Play(SoundsId.LoseBattle);
	    }

		public void PlayGiveUpFanfare()
	    {
	        _soundFxManager.Play(SoundsId.LoseBattle);
	    }

        public void ShowWelcomeMessage()
        {
            var uiScreen = UiManager.ShowScreen("WelcomePopUp", true);
	        var welcomePopUp = uiScreen.GetLoadedGameObject().GetComponent<WelcomePopUp>();
	        // The presenter's handler is added to the popup's close event.
	        welcomePopUp.OnPopUpClosed += _gameplayPresenter.OnTutorialClicked;
		}
	    public void SetCategoryText(string categoryId)
	    {
			CategoryText.text = GetCategory(categoryId);
		}

	    public void HideQuitButton()
	    {
			_quitButton.gameObject.SetActive(false);
	    }

		public void ShowMatchEndedErrorPopUp()
		{
	        UiManager.BuildGenericPopUp()
	        .SetTitleKey(ErrorPopUpTitleLocalizationTemplateKey)
	        .SetBodyKey(ErrorPopUpBodyLocalizationTemplateKey)
	        .SetAcceptButtonKey(PopUpAcceptLocalizationTemplateKey)
	        .SetAcceptAction(new UnityAction(_gameplayPresenter.OnMatchEndedErrorPopUpAccepted))
	        .SetIlustration("PopupIlustrations/sadMark");
	    }

	    private void InitializeCategoryTexts()
	    {
		    _categoryTexts = new Dictionary<string, string>();
		    _categoryTexts["ENT"] = "ENTRETENIMIENTO";
		    _categoryTexts["ART"] = "ARTE";
		    _categoryTexts["SPO"] = "DEPORTES";
		    _categoryTexts["HIS"] = "HISTORIA";
		    _categoryTexts["SCI"] = "CIENCIA";
		    _categoryTexts["GEO"] = "GEOGRAFÍA";
	    }

		/// <summary>
		/// The table is filled on first use. An id other than the six listed keys throws
		/// KeyNotFoundException.
		/// </summary>
		private string GetCategory(string categoryId)
		{
			if (_categoryTexts == null)
			{
				InitializeCategoryTexts();
			}

			return _categoryTexts[categoryId];
		}

	    private void OnDestroy()
	    {
		    _gameController.TearDown();
	    }

		/// <summary>
		/// Pairs one category token with the deal animation; the completion action is shared by all
		/// containers and receives the container that finished.
		/// </summary>
		class CardContainer
		{
			private const float ScaleDuration = .2f;
			private const float FlipDuration = .3f;
			private readonly Action<CardContainer> _onDealAnimationComplete;
			private readonly GameContext _gameContext;
			private readonly CategoryContainerView _categoryContainerView;
			private readonly CategoryToken _categoryToken;
			private readonly CategoryButtonView _categoryView;

			public CardContainer(CategoryToken token, CategoryContainerView categoryContainerView, Action<CardContainer> onDealAnimationComplete, GameContext gameContext)
			{
				_categoryToken = token;
				_categoryView = token.View;
				_onDealAnimationComplete = onDealAnimationComplete;
				_gameContext = gameContext;
				_categoryContainerView = categoryContainerView;

			}

			public void ShowToken()
			{
				_categoryView.gameObject.SetActive(true);
			}

			public void HideToken()
			{
				_categoryView.gameObject.SetActive(false);
			}


		    /// <summary>
		    /// Second half of the flip: the front is shown while the x scale is 0, and x is opened
		    /// back to 1 over 0.3 s. The completion action runs after that.
		    /// </summary>
		    private void AnimateTurnCard()
			{
				_categoryView.ShowFront();
				var currentScale = _categoryView.transform.localScale;
			    currentScale.x = 0f;
				_categoryView.transform.localScale = currentScale;
				_categoryView.transform.DOScaleX(1, FlipDuration).OnComplete(() => _onDealAnimationComplete.Invoke(this));
				_gameContext.PlaySound(SoundsId.CardFlipAction);
			}

			/// <summary>
			/// The token starts shown with its back up, at scale 0, and moves from the background
			/// icon's position as converted by the token's transform while growing to full size in
			/// 0.2 s. It then closes its x scale over 0.3 s, and AnimateTurnCard finishes the flip:
			/// 0.8 s after the delay in total. This sequence is not registered with
			/// DisposeAllSequences.
			/// </summary>
			public void AnimateCard(float delay)
			{
				ShowToken();
				var tokenRectTransform = _categoryView.GetComponent<RectTransform>();
				var startTokenPosition = tokenRectTransform.InverseTransformPoint(_categoryContainerView.BackgroundIcon.transform.position);
				tokenRectTransform.localScale = Vector3.zero;
				_categoryView.ShowBack();

				_gameContext.PlaySound(SoundsId.DealCardAction);
				var sequence = DOTween.Sequence();
				sequence.Append(tokenRectTransform.DOScale(Vector3.one, ScaleDuration));
				sequence.Insert(0, tokenRectTransform.DOAnchorPos(startTokenPosition, ScaleDuration).From());
				sequence.Append(tokenRectTransform.DOScaleX(0, FlipDuration));
				sequence.SetDelay(delay);
				sequence.OnComplete(AnimateTurnCard);
			}

			public CategoryToken GetCategoryToken()
			{
				return _categoryToken;
			}
		}
    }
}
