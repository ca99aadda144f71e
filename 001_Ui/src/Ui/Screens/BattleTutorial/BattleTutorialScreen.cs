/*
 * Unity screen that implements the tutorial view. Start builds a BattleTutorialPresenter, attaches
 * itself and starts it, after which the presenter drives each step by calling the Show and Hide
 * methods here. Taps on the screen, the back button and the first card drag are forwarded to the
 * presenter, which decides whether the step advances. One billboard hint is created lazily and
 * moved between the bottom and middle holders, while two highlight views block and spotlight UI
 * elements and scene objects. OnDestroy detaches the presenter so its group subscriptions are
 * removed.
 */
using Assets.Scripts.Tutorial;
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Widgets;
using Assets.Scripts.Ui.Widgets.Tutorial;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Ui.Screens.BattleTutorial
{
    public class BattleTutorialScreen : BaseUIScreen<BattleTutorialScreen>, IBattleTutorialView, IPointerClickHandler
    {
        private const string MessageWelcome = "welcome_";
        private const string MessageKey01 = "tuto_01";
        private const string MessageKey02 = "tuto_02";
        private const string MessageKey03 = "tuto_03";
        private const string MessageKey04 = "tuto_04";
        private const string MessageKey05 = "tuto_05";

        private const string EnemyDomeTag = "EnemyDome";

        private const string HandStaticTutorialPrefab =
            "UI/Views/Tutorial/HandPointingTutorial";

        private const string HandClickTutorialPrefab =
            "UI/Views/Tutorial/HandDragTutorial";

        public Transform BillboardHolderMiddle;
        public Transform BillboardHolderBottom;
        public GameObject QuestionView;
        public GameObject EnergyBar;
        public GameObject HandView;
        public GameObject DomeHandHolder;
        public GameObject ArenaHandHolder;
        public GameObject ArenaBeginHandHolder;
        public GameObject EnergyFillEffect;
        public GameObject EnergyFillEffectChild;
        public GameObject BackgroundInputCatcher;

        /// <summary>
        /// A single instance is reused by every step; GetOrCreateBillboardHint creates it once and
        /// reparents it.
        /// </summary>
        private BillboardHint _billboardHint;
        private BillboardHintFactory _billboardHintFactory;
        private BattleTutorialPresenter _presenter;

        private UIHighlightView _uiHighlightView;
        private GameObjectHighlightView _gameObjectHighlightView;

        private Tweener _tutorialHandTweener;

        private const string DomeParticlesTag = "EnemyDomeParticles";

        /// <summary>
        /// These are Unity's Overlay (4000) and Transparent (3000) queues. While the domes are
        /// highlighted, their particles draw in the Overlay queue; hiding the highlight returns
        /// them to Transparent.
        /// </summary>
        private const int DomeParticlesTutorialQueue = 4000;
        private const int DomeParticlesNormalQueue = 3000;
        /// <summary>
        /// Null when no object carries the tag; ChangeRenderQueue then does nothing.
        /// </summary>
        private GameObject enemyDomeParticlesParent;

        private void Start()
        {
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _uiHighlightView = applicationComponent.GetUIHighlightView();
            _gameObjectHighlightView = applicationComponent.GetGameObjectHighlightView();
            _billboardHintFactory = new BillboardHintFactory();
            // The presenter must exist and have this view attached before presenter.Start, because
            // the scheduled first step calls back into this view.
            _presenter = new BattleTutorialPresenter(applicationComponent.GetContexts(),
                applicationComponent.GetAmplitudeEventLogger());
            _presenter.AttachView(this);
            _presenter.Start();

            // Only active cards are found here. DetachOnDragEvents also searches inactive ones,
            // and removing a handler that was never added has no effect.
            ForEachCardView(card => card.OnDragCard += OnDragCard);
            enemyDomeParticlesParent = GameObject.FindGameObjectWithTag(DomeParticlesTag);
        }

        private void OnDestroy()
        {
            // When Start never ran there is no presenter, so there is nothing to detach.
            if (_presenter == null)
            {
                return;
            }

            _presenter.DetachView();
            DetachOnDragEvents();
        }

        public override bool OnBackPressed()
        {
            // The back button acts like a tap on the tutorial message.
            _presenter.TutorialMessageClicked();
            return true;
        }

        private void DetachOnDragEvents()
        {
            // Includes inactive cards, so any card subscribed in Start is covered even if it was
            // hidden since.
            foreach (var card in HandView.GetComponentsInChildren<BattleCardView>(true))
            {
                card.OnDragCard -= OnDragCard;
            }
        }

        /// <summary>
        /// Called when the tutorial ends: hides both billboard holders, removes UI blocking and
        /// highlights, and restores the energy fill effect.
        /// </summary>
        public void HideTutorialMessage()
        {
            BillboardHolderBottom.gameObject.SetActive(false);
            BillboardHolderMiddle.gameObject.SetActive(false);
            _uiHighlightView.UnblockAllUIElements();
            HideHighlights();
            ShowEnergyFillEffect();
        }

        /// <summary>
        /// Highlights only the billboard, calls the scene-object highlight with no targets, and
        /// hides the energy fill effect.
        /// </summary>
        public void ShowWelcomeMessage()
        {
            GetOrCreateBillboardHint(BillboardHolderBottom).SetBillboardInfo(
                new BillBoardInfo(MessageWelcome, MessageKey01, BillBoardPosition.InMiddle,
                    TutorExpression.RockyTuto1));
            // Depends on GetOrCreateBillboardHint having just set _billboardHint.
            _uiHighlightView.SetUIElements(_billboardHint.gameObject).HighlightElements();
            _gameObjectHighlightView.HighlightElements();
            HideEnergyFillEffect();
        }

        public void ShowDomeMessage()
        {
            GetOrCreateBillboardHint(BillboardHolderBottom).SetBillboardInfo(
                new BillBoardInfo(MessageKey02, BillBoardPosition.InMiddle, TutorExpression.RockyTuto3));
            _uiHighlightView.SetUIElements(_billboardHint.gameObject).HighlightElements();
        }

        public void ShowDragCardMessage()
        {
            GetOrCreateBillboardHint(BillboardHolderBottom).SetBillboardInfo(
                new BillBoardInfo(MessageKey03, BillBoardPosition.InDown, TutorExpression.RockyTuto2, false));
            _uiHighlightView.SetUIElements(_billboardHint.gameObject).HighlightElements();
        }

        /// <summary>
        /// Unlike the other message steps, this one clears highlights instead of adding one and
        /// shows the energy fill effect.
        /// </summary>
        public void ShowUnitCostMessage()
        {
            GetOrCreateBillboardHint(BillboardHolderBottom).SetBillboardInfo(new BillBoardInfo(MessageKey04,
                BillBoardPosition.InDown, TutorExpression.RockyTuto2, false));
            HideHighlights();
            ShowEnergyFillEffect();
        }

        /// <summary>
        /// Uses the middle holder. The billboard, question and energy bar are highlighted, while
        /// the two energy fill objects are excluded.
        /// </summary>
        public void ShowAnswerQuestionMessage()
        {
            GetOrCreateBillboardHint(BillboardHolderMiddle).SetBillboardInfo(new BillBoardInfo(
                MessageKey05, BillBoardPosition.InUp, TutorExpression.RockyTuto4, false));
            _uiHighlightView.SetUIElements(_billboardHint.gameObject, QuestionView, EnergyBar)
                .SetIgnoreElements(EnergyFillEffect, EnergyFillEffectChild).HighlightElements();
            _gameObjectHighlightView.HighlightElements();
            HideEnergyFillEffect();
        }

        public void ShowQuestion(bool show)
        {
            QuestionView.SetActive(show);
        }

        /// <summary>
        /// Used when DragCard starts and when the tutorial ends.
        /// </summary>
        public void UnblockAllInput()
        {
            _uiHighlightView.UnblockAllUIElements();
            SetCardsEnabled(true);
        }

        public void HighlightHandView()
        {
            _uiHighlightView.SetUIElements(HandView).HighlightElements();
        }

        public void DisableHandView()
        {
            SetCardsEnabled(false);
        }

        /// <summary>
        /// Each show instantiates a new drag hand under ArenaHandHolder; hiding only deactivates
        /// the holder.
        /// </summary>
        public void ShowCardPointer(bool show)
        {
            if (_tutorialHandTweener != null)
            {
                _tutorialHandTweener.Kill();
            }

            ArenaHandHolder.SetActive(show);
            if (!show)
            {
                return;
            }

            var tutorialHand = CreateTutorialHand(ArenaHandHolder.transform, GetHandClickTutorialPrefabPath());
            // Set after parenting without keeping world position, so this world position overrides
            // the local placement taken from the holder.
            tutorialHand.transform.position = ArenaBeginHandHolder.transform.position;
            _uiHighlightView.SetUIElements(tutorialHand.gameObject).HighlightElements();
        }

        private string GetHandClickTutorialPrefabPath()
        {
            return HandClickTutorialPrefab;
        }

        /// <summary>
        /// Showing spawns a static hand, highlights every object tagged EnemyDome, moves those
        /// objects and their children to layer 8, and raises the particle queue. Hiding restores
        /// the layers and the Transparent queue.
        /// </summary>
        public void ShowDomeHighlight(bool show)
        {
            DomeHandHolder.SetActive(show);
            if (show)
            {
                var tutorialHand = CreateTutorialHand(DomeHandHolder.transform, HandStaticTutorialPrefab);
                var enemyDomes = GameObject.FindGameObjectsWithTag(EnemyDomeTag);
                _gameObjectHighlightView.HighlightElements(enemyDomes)
                    .SetLayerInGOAndChildrens(8, enemyDomes);
                _uiHighlightView.SetUIElements(tutorialHand).HighlightElements();
                ChangeRenderQueue(enemyDomeParticlesParent, DomeParticlesTutorialQueue);
            }
            else
            {
                _gameObjectHighlightView.RestoreLayers();
                ChangeRenderQueue(enemyDomeParticlesParent, DomeParticlesNormalQueue);
            }
        }

        public void HideHighlights()
        {
            _uiHighlightView.HideHighlights();
            _gameObjectHighlightView.HideHighlights();
        }

        /// <summary>
        /// Unity calls this for clicks on this screen's object; the presenter decides whether the
        /// tap advances the step.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            _presenter.TutorialMessageClicked();
        }

        public void EnableBackgroundInputCatcher()
        {
            BackgroundInputCatcher.SetActive(true);
        }

        /// <summary>
        /// Activates the target holder, creates the hint on first use, and reparents it without
        /// keeping world position so it takes the holder's local placement. The previously used
        /// holder is not deactivated here.
        /// </summary>
        private BillboardHint GetOrCreateBillboardHint(Transform holder)
        {
            holder.gameObject.SetActive(true);
            _billboardHint = _billboardHint ?? (_billboardHint = _billboardHintFactory.CreateInGameBillboard(holder));
            _billboardHint.transform.SetParent(holder, false);
            return _billboardHint;
        }

        /// <summary>
        /// Loads the prefab from a Resources path on every call and parents the new instance under
        /// the holder without keeping world position.
        /// </summary>
        private GameObject CreateTutorialHand(Transform holder, string tutorialPrefabPath)
        {
            var tutorialHand = Resources.Load<GameObject>(tutorialPrefabPath);
            var createdTutorialHand = Object.Instantiate(tutorialHand);
            createdTutorialHand.transform.SetParent(holder, false);

            return createdTutorialHand;
        }

        /// <summary>
        /// Visits only the active BattleCardView children of HandView.
        /// </summary>
        private void ForEachCardView(System.Action<BattleCardView> action)
        {
            var cards = HandView.GetComponentsInChildren<BattleCardView>();
            foreach (var card in cards)
            {
                action(card);
            }
        }

        private void SetCardsEnabled(bool enable)
        {
            ForEachCardView(card => card.SetEnabled(enable));
        }

        /// <summary>
        /// The first drag reports to the presenter and unsubscribes from every card, so later drags
        /// no longer call CardDragged.
        /// </summary>
        private bool OnDragCard(int slotPosition, Vector2 dragPosition)
        {
            _presenter.CardDragged();
            DetachOnDragEvents();
            return false;
        }

        /// <summary>
        /// Changes the state only when needed, so repeated calls make no difference.
        /// </summary>
        public void HideEnergyFillEffect()
        {
            if (EnergyFillEffect.activeSelf)
                EnergyFillEffect.SetActive(false);
        }

        public void ShowEnergyFillEffect()
        {
            if (!EnergyFillEffect.activeSelf)
                EnergyFillEffect.SetActive(true);
        }

        /// <summary>
        /// Does nothing when the particle parent was not found. Renderer.material gives each
        /// renderer its own material instance, so the shared material asset keeps its original
        /// queue.
        /// </summary>
        private void ChangeRenderQueue(GameObject parent, int renderQueue)
        {
            if (parent != null)
            {
                Renderer[] renderers = parent.GetComponentsInChildren<Renderer>();

                foreach (Renderer renderer in renderers)
                {
                    renderer.material.renderQueue = renderQueue;
                }
            }
        }
    }
}
