/*
 * Turns a PowerUpUsed input into game state by setting Triggered on every power-up entity in the
 * used slot that is not disabled. The power-up effect systems and the mission tracker react to
 * that flag.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Utils;
using Entitas;

namespace Game.PowerUp
{
    public class ProcessPowerUpUsedSystem : ReactiveSystem<InputEntity>
    {
        readonly GameContext _gameContext;

        public ProcessPowerUpUsedSystem(Contexts contexts) : base(contexts.input)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.PowerUpUsed.Added());
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasPowerUpUsed;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            entities.ForEach(TriggerPowerUp);
        }

        void TriggerPowerUp(InputEntity inputEntity)
        {
            var powerUpEntities = _gameContext.GetEntitiesWithPowerUp(inputEntity.powerUpUsed.Slot);
            // A slot with no power-up entities yields nothing to trigger.
            if (powerUpEntities != null)
            {
                // Disabled power-ups in the slot are left untriggered, so none of the Triggered
                // reactions run for them.
                Collections.ForEach(powerUpEntities.Where(entity => !entity.isDisabled), entity =>
				{
					entity.isTriggered = true;
				});
            }
        }
    }
}
