/*
 * When a new current question is added, tints each power-up button with that question's category
 * colors. A button is tinted only if its slot holds at least one power-up entity that is not
 * disabled. Slots with no power-up, or with only disabled ones, keep their current colors.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Game.PowerUp
{
    public class SetPowerUpCategorySystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _powerUpButtons;
        private readonly GameContext _gameContext;

        public SetPowerUpCategorySystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _powerUpButtons = _gameContext.GetGroup(GameMatcher.PowerUpButtonView);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.CurrentQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCurrentQuestion;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(ProcessCurrentQuestion);
        }

        private void ProcessCurrentQuestion(GameEntity currentQuestionEntity)
        {
            foreach (var powerUpButton in _powerUpButtons.GetEntities())
            {
                var powerUpButtonView = powerUpButton.powerUpButtonView.View;
                var slot = powerUpButtonView.Slot;

                if (IsPowerUpEnabled(slot))
                {
                    powerUpButtonView.SetCategory(currentQuestionEntity.currentQuestion.Category);
                }
            }
        }

        /// <summary>
        /// Looks up power-up entities through the per-slot index, and an empty result gives false.
        /// For example, a slot with one disabled and one enabled entity gives true.
        /// </summary>
        private bool IsPowerUpEnabled(int slot)
        {
            bool isPowerUpEnabled = _gameContext
                .GetEntitiesWithPowerUp(slot)
                .Any(entity => !entity.isDisabled);
            return isPowerUpEnabled;
        }
    }
}
