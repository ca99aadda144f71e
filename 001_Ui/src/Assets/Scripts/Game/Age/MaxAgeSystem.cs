using System.Collections.Generic;
using Entitas;

namespace Assets.Scripts.Game.Age
{
    /// <summary>
    /// Marks for destruction every entity whose age has reached its maximum age.
    /// </summary>
    public class MaxAgeSystem : ReactiveSystem<GameEntity>
    {
        public MaxAgeSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Aging replaces Age, which counts as added.
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Age, GameMatcher.MaxAge).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAge && entity.hasMaxAge && entity.age.Age >= entity.maxAge.MaxAge;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(entity => entity.isDestroying = true);
        }
    }
}
