/*
 * When a power-up entity gets a PowerUpIcon, finds the button whose Slot matches the power-up's
 * slot and hands it the icon name. The view then loads that name as a sprite from Resources.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Game.PowerUp
{
    public class SetPowerUpIconSystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _powerUpButtonViewGroup;

        public SetPowerUpIconSystem(Contexts contexts) : base(contexts.game)
        {
            _powerUpButtonViewGroup = contexts.game.GetGroup(GameMatcher.PowerUpButtonView);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.PowerUpIcon.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasPowerUp && entity.hasPowerUpIcon;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(ApplyIcon);
        }

        /// <summary>
        /// First throws if no button shares the slot. That makes it a precondition that the buttons
        /// have run Start and registered their entities before icons are set.
        /// </summary>
        private void ApplyIcon(GameEntity powerUpEntity)
        {
            var iconName = powerUpEntity.powerUpIcon.Value;
            var powerUpButtonEntity = _powerUpButtonViewGroup
                .GetEntities().First(buttonEntity =>
                    buttonEntity.powerUpButtonView.View.Slot == powerUpEntity.powerUp.Slot);
            var powerUpButtonView = powerUpButtonEntity.powerUpButtonView.View;
            powerUpButtonView.SetIcon(iconName);
        }
    }
}
