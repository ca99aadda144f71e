/*
 * When Charges is added to a power-up entity, writes the remaining uses on the button with the
 * same slot. It then sets the entity's Disabled flag again from those uses.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Game.PowerUp
{
    public class SetPowerUpChargesSystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _powerUpButtonViewGroup;
        private readonly GameContext _gameContext;

        public SetPowerUpChargesSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _powerUpButtonViewGroup = contexts.game.GetGroup(GameMatcher.PowerUpButtonView);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Charges.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasPowerUp && entity.hasCharges;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(SetUses);
        }

        /// <summary>
        /// First throws if no button has this slot. Disabled is set when uses is zero or below, or
        /// when the context has no current question. For example, 3 uses during a question enables
        /// the power-up, while 3 uses between questions, or 0 uses at any time, disables it.
        /// ShowPowerUpsByCategorySystem then updates the gloss.
        /// </summary>
        private void SetUses(GameEntity powerUpEntity)
        {
            var uses = powerUpEntity.charges.Value;
            var powerUpButtonEntity = _powerUpButtonViewGroup
                .GetEntities().First(buttonEntity =>
                    buttonEntity.powerUpButtonView.View.Slot == powerUpEntity.powerUp.Slot);
            var powerUpButtonView = powerUpButtonEntity.powerUpButtonView.View;
            powerUpButtonView.SetCharges(uses);

            var isDisabled = uses <= 0 || !_gameContext.hasCurrentQuestion;
            powerUpEntity.isDisabled = isDisabled;
        }
    }
}
