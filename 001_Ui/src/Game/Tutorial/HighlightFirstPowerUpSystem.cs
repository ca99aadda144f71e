using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Game.Tutorial
{
    /// <summary>
    /// Teaches the power-ups: the first time a player has one to use when a question's answers are
    /// shown, the match pauses and that power-up's button is highlighted. Using a power-up records
    /// the lesson (PowerUpButtonView does it) and goes on with the match.
    /// </summary>
    public class HighlightFirstPowerUpSystem : ReactiveSystem<GameEntity>
    {
        public const string PowerUpTutorialKey = "PowerUpTutorial";

        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _powerUps;
        private readonly IGroup<GameEntity> _buttons;
        private bool _shown;

        public HighlightFirstPowerUpSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _powerUps = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.PowerUp).NoneOf(GameMatcher.Disabled));
            _buttons = contexts.game.GetGroup(GameMatcher.PowerUpButtonView);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.CurrentQuestion, GameMatcher.Ready).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCurrentQuestion && entity.isReady;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (_shown || PlayerPrefs.HasKey(PowerUpTutorialKey) || _gameContext.hasMatchEnded) return;
            var slots = _powerUps.GetEntities().Where(powerUp => powerUp.hasCharges && powerUp.charges.Value > 0)
                .Select(powerUp => powerUp.powerUp.Slot).ToList();
            var button = _buttons.GetEntities().Select(entity => entity.powerUpButtonView.View)
                .Where(view => slots.Contains(view.Slot)).OrderBy(view => view.Slot).FirstOrDefault();
            if (button == null) return;
            _shown = true;
            button.SetTutorialHighlight();
            button.Highlight();
            // Paused only once the button shows the lesson, so the match never waits on a hint that is not there.
            _gameContext.isPaused = true;
        }
    }
}
