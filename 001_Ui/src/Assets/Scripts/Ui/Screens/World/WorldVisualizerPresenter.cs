/*
 * Sets up the world picker and reacts to its scroll changes. Initialize must run after a view is
 * attached, and it runs in this order: log the visit, load the world definitions, create one card
 * per world plus a trailing placeholder, then center and scale the cards without animation.
 * Definitions and configurations are paired by index, and only as many as the shorter list holds
 * are shown. While the view reports a drag in progress, world changes are ignored, so snapping
 * happens only once the drag is no longer flagged.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Ui.Base;
using Configuration.Levels;
using Domain.Model;
using Domain.Repository;

namespace Assets.Scripts.Ui.Screens.World
{
    public class WorldVisualizerPresenter : BasePresenter<IWorldVisualizerView>
    {
        private readonly IWorldDefinitionRepository _worldDefinitionRepository;
        private readonly IWorldConfigurationRepository _worldConfigurationRepository;
        private readonly IEventLogger _eventLogger;
        /// <summary>
        /// Loaded by Initialize; empty until then.
        /// </summary>
        private IList<WorldDefinition> _worldDefinitions;
        private WorldConfiguration[] _worldConfigurations;
        /// <summary>
        /// Number of real world cards. The placeholder is not counted.
        /// </summary>
        private int _worldsCount;
        private bool _dragging;

        public WorldVisualizerPresenter(IWorldDefinitionRepository worldDefinitionRepository, WorldConfiguration[] worldConfigurations, IEventLogger eventLogger)
        {
            _worldDefinitionRepository = worldDefinitionRepository;
            _worldConfigurations = worldConfigurations;
            _eventLogger = eventLogger;
        }

        public void Initialize()
        {
            LogEvent();
            InitializeVariables();
            CreateWorlds();
            // Centering and scaling come after CreateWorlds, because they work on the cards it
            // creates.
            GetView().CenterScrollPanelWithCurrentLevelWorld();
            GetView().ScaleWorldViewsWithoutTween();
        }

        private void LogEvent()
        {
            _eventLogger.LogEvent(EventName.NavWorldVisualizer);
        }

        public void OnWorldChanged()
        {
            // Set through SetDragging by the view. It keeps the panel from snapping while the user
            // is still dragging it.
            if (_dragging)
            {
                return;
            }
            GetView().SnapScrollPanelToNewSelectedWorld();
            GetView().ScaleWorldViewsWithTween();
        }

        public void SetDragging(bool dragging)
        {
            _dragging = dragging;
        }

        private void InitializeVariables()
        {
            _worldDefinitions = _worldDefinitionRepository.GetAll();
            // Uses the shorter of the two lists, so neither array is read past its end. With 5
            // definitions and 4 configurations, 4 cards are created.
            _worldsCount = Math.Min(_worldDefinitions.Count, _worldConfigurations.Length);
        }

        private void CreateWorlds()
        {
            for (int i = 0; i < _worldsCount; ++i)
            {
                GetView().CreateWorldView(_worldConfigurations[i], _worldDefinitions[i]);
            }

            // Placeholder view always displays you need to unlock new levels
            GetView().CreatePlaceholderWorldView();
            // Sized after the placeholder is added, so the scroll width includes it.
            GetView().SetRectScrollWidth();
        }

        
    }
}
