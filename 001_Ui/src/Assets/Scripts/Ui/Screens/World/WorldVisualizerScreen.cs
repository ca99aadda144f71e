using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Localization;
using Assets.Scripts.Ui.Screens.Base;
using Configuration.Levels;
using DG.Tweening;
using Domain.Model;
using Domain.Repository;
using Injection.Components;
using Sound;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Ui.Screens.World
{
    /// <summary>
    /// World picker: a horizontal scroll of world cards, one per world plus a placeholder, centred
    /// on the current world. The scroll sits on this object, so drags on any card reach it. Back
    /// returns to the main screen with its dock and top bar.
    /// </summary>
    public class WorldVisualizerScreen : BaseUIScreen<IWorldVisualizerView>, IWorldVisualizerView, IBeginDragHandler, IEndDragHandler
    {
        private const float SnapDuration = 0.3f;
        private const float ScaleDuration = 0.2f;
        private const float SelectedScale = 1f;
        private const float UnselectedScale = 0.8f;

        public ScrollRect ScrollRect;
        public RectTransform Content;
        public WorldView WorldViewPrefab;
        public Button BackButton;
        /// <summary>
        /// Horizontal spacing between card positions, in content units.
        /// </summary>
        public float DistanceBetweenWorlds = 300f;

        private readonly List<IWorldView> _worldViews = new List<IWorldView>();
        private WorldVisualizerPresenter _presenter;
        private ILocalizationManager _localizationManager;
        private ISoundManager _soundFxManager;
        private int _currentWorldOrdinal;
        private int _scaledOrdinal;
        private int _snapOrdinal;
        private Tweener _snapTween;

        private void Start()
        {
            base.Start();
            IApplicationComponent component = ApplicationContext.Get().GetApplicationComponent();
            IWorldDefinitionRepository worldDefinitionRepository = component.GetWorldDefinitionRepository();
            _localizationManager = component.GetLocalizationManager();
            _soundFxManager = component.GetSoundFxManager();
            _currentWorldOrdinal = worldDefinitionRepository.GetByCurrentLevel().Ordinal;
            _presenter = new WorldVisualizerPresenter(worldDefinitionRepository,
                component.GetWorldConfigurationRepository().GetAll().ToArray(), component.GetAmplitudeEventLogger());
            _presenter.AttachView(this);
            // Listeners come after Initialize, so centring on the current world does not snap.
            _presenter.Initialize();
            ScrollRect.onValueChanged.AddListener(position => _presenter.OnWorldChanged());
            BackButton.onClick.AddListener(() => _soundFxManager.Play(SoundsId.UiPressButton));
            BackButton.onClick.AddListener(GoBack);
        }

        public override bool OnBackPressed()
        {
            GoBack();
            return true;
        }

        private void GoBack()
        {
            UiManager.ShowMainScreenWithDock();
            UiManager.ShowTopBar();
            CloseUI();
        }

        public void CreateWorldView(WorldConfiguration worldConfiguration, WorldDefinition worldDefinition)
        {
            WorldView view = AddWorldView(worldConfiguration.Ordinal);
            view.SetData(_localizationManager, worldConfiguration, worldDefinition, _currentWorldOrdinal);
            view.SetPosition(DistanceBetweenWorlds);
        }

        /// <summary>
        /// The placeholder takes the ordinal after the last world.
        /// </summary>
        public void CreatePlaceholderWorldView()
        {
            int ordinal = _worldViews.Count + 1;
            WorldView view = AddWorldView(ordinal);
            view.SetPlaceholderData(_localizationManager, ordinal);
            view.SetPosition(DistanceBetweenWorlds);
        }

        private WorldView AddWorldView(int ordinal)
        {
            WorldView view = Instantiate(WorldViewPrefab, Content, false);
            view.name = "World" + ordinal;
            _worldViews.Add(view);
            return view;
        }

        public void SetRectScrollWidth()
        {
            Content.sizeDelta = new Vector2(_worldViews.Count * DistanceBetweenWorlds, Content.sizeDelta.y);
        }

        public void CenterScrollPanelWithCurrentLevelWorld()
        {
            ScrollRect.normalizedPosition = new Vector2(GetNormalizedPosition(_currentWorldOrdinal), ScrollRect.normalizedPosition.y);
        }

        /// <summary>
        /// Moves to the card nearest the centre; a snap already on its way there is left alone.
        /// </summary>
        public void SnapScrollPanelToNewSelectedWorld()
        {
            int ordinal = GetCentredOrdinal();
            if (_snapTween != null && _snapTween.IsPlaying() && ordinal == _snapOrdinal) return;
            float target = GetNormalizedPosition(ordinal);
            if (Mathf.Approximately(ScrollRect.normalizedPosition.x, target)) return;
            if (_snapTween != null) _snapTween.Kill();
            _snapOrdinal = ordinal;
            _snapTween = ScrollRect.DONormalizedPos(new Vector2(target, ScrollRect.normalizedPosition.y), SnapDuration);
        }

        /// <summary>
        /// Rescales only when another card comes to the centre, so scrolling does not pile up tweens.
        /// </summary>
        public void ScaleWorldViewsWithTween()
        {
            if (GetCentredOrdinal() != _scaledOrdinal) ScaleWorldViews(ScaleDuration);
        }

        public void ScaleWorldViewsWithoutTween()
        {
            ScaleWorldViews(0f);
        }

        /// <summary>
        /// The centred card is full size and the others smaller.
        /// </summary>
        private void ScaleWorldViews(float duration)
        {
            _scaledOrdinal = GetCentredOrdinal();
            foreach (IWorldView view in _worldViews)
            {
                view.SetScale(view.Ordinal == _scaledOrdinal ? SelectedScale : UnselectedScale, duration);
            }
        }

        /// <summary>
        /// Also sets each card's distance to the centre of the scroll, in content units.
        /// </summary>
        private int GetCentredOrdinal()
        {
            float centre = ScrollRect.normalizedPosition.x * System.Math.Max(_worldViews.Count - 1, 0);
            IWorldView nearest = null;
            foreach (IWorldView view in _worldViews)
            {
                view.DistanceToCenter = Mathf.Abs(view.Ordinal - 1 - centre) * DistanceBetweenWorlds;
                if (nearest == null || view.DistanceToCenter < nearest.DistanceToCenter) nearest = view;
            }
            return nearest == null ? 0 : nearest.Ordinal;
        }

        /// <summary>
        /// Cards are spread evenly over the scroll: the first at 0, the last at 1.
        /// </summary>
        private float GetNormalizedPosition(int ordinal)
        {
            return _worldViews.Count > 1 ? Mathf.Clamp01((ordinal - 1f) / (_worldViews.Count - 1)) : 0f;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _presenter.SetDragging(true);
        }

        /// <summary>
        /// Letting go snaps to the card nearest the centre.
        /// </summary>
        public void OnEndDrag(PointerEventData eventData)
        {
            _presenter.SetDragging(false);
            _presenter.OnWorldChanged();
        }
    }
}
