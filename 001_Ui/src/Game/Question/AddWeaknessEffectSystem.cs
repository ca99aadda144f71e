/*
 * Whenever an entity holds both Weakness and View, creates a separate effect entity. Its resource
 * path is the weakness folder plus the category, and it is parented to the weak entity by Id.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Question
{
    public class AddWeaknessEffectSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private const string WeaknessEffectPath = "Effects/Weakness/";

        public AddWeaknessEffectSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Weakness, GameMatcher.View).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasWeakness && entity.hasView;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(AddWeaknessEffect);
        }

        private void AddWeaknessEffect(GameEntity weakEntity)
        {
            var effectEntity = _gameContext.CreateEntity();
            // Example: category Fire yields "Effects/Weakness/Fire".
            effectEntity.AddResource(WeaknessEffectPath + weakEntity.weakness.Category);
            // Expects the weak entity to have an Id, which Filter does not check.
            effectEntity.AddParent(weakEntity.id.Id);
        }
    }
}
