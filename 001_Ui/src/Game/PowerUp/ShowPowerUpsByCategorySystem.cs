/*
 * Whenever the Disabled flag is added to or removed from a power-up entity, shows or hides the
 * gloss on the button with the same slot. Disabled hides the gloss and enabled shows it. Entities
 * without PowerUp whose Disabled flag changes are filtered out.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Game.PowerUp
{
    public class ShowPowerUpsByCategorySystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _powerUpButtonViewGroup;

        public ShowPowerUpsByCategorySystem(Contexts contexts) : base(contexts.game)
        {
            _powerUpButtonViewGroup = contexts.game.GetGroup(GameMatcher.PowerUpButtonView);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Disabled.AddedOrRemoved());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasPowerUp;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(ShowPowerUps);
        }

        /// <summary>
        /// Reads the flag at execution time rather than at the triggering event, so an entity
        /// toggled twice within one batch ends in its final state. First throws if no button has
        /// this slot.
        /// </summary>
        private void ShowPowerUps(GameEntity powerUpEntity)
        {
            var isDisabled = powerUpEntity.isDisabled;
            var powerUpButtonEntity = _powerUpButtonViewGroup
                .GetEntities().First(buttonEntity =>
                    buttonEntity.powerUpButtonView.View.Slot == powerUpEntity.powerUp.Slot);
            var powerUpButtonView = powerUpButtonEntity.powerUpButtonView.View;
            powerUpButtonView.EnablePowerUp(!isDisabled);
        }
    }
}
