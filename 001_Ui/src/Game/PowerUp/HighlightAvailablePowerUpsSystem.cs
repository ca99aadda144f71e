/*
 * Each time a CurrentQuestion component is added, enables every power-up button whose slot still
 * has a usable power-up. A power-up is usable when it is not disabled. Power-ups are found through
 * the PowerUp slot index.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Game.PowerUp
{
    public class HighlightAvailablePowerUpsSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext _gameContext;
        readonly IGroup<GameEntity> _powerUpButtons;

        public HighlightAvailablePowerUpsSystem(Contexts contexts) : base(contexts.game)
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

        void ProcessCurrentQuestion(GameEntity currentQuestionEntity)
        {
            var powerUpButtons = _powerUpButtons.GetEntities();
            foreach (GameEntity powerUpButtonEntity in powerUpButtons)
            {
                PowerUpButtonView powerUpButtonView = powerUpButtonEntity.powerUpButtonView.View;
                int slot = powerUpButtonView.Slot;

                // Buttons are only enabled here, never disabled. A button whose slot has no usable
                // power-up keeps its current state.
                if (IsPowerUpEnabled(slot))
                {
                    powerUpButtonView.Enable();
                }
            }
        }

        bool IsPowerUpEnabled(int slot)
        {
            // Any returns false on an empty result. A slot with two entities, one disabled, is
            // enabled; a slot with all entities disabled, or none at all, is not.
            return _gameContext.GetEntitiesWithPowerUp(slot).Any(entity => !entity.isDisabled);
        }
    }
}
