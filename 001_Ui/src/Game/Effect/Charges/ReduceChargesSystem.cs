using System.Collections.Generic;
using Entitas;

namespace Game.Effect.Charges
{
    /// <summary>
    /// Each firing uses one charge. A spent effect is destroyed; a spent power-up stays (its
    /// button shows it empty, and it can no longer be used).
    /// </summary>
    public class ReduceChargesSystem : ReactiveSystem<GameEntity>
    {
        public ReduceChargesSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Triggered, GameMatcher.Charges).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isTriggered && entity.hasCharges;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                var charges = entity.charges.Value - 1;
                entity.ReplaceCharges(charges);
                if (charges <= 0 && !entity.hasPowerUp) entity.isDestroying = true;
            }
        }
    }
}
