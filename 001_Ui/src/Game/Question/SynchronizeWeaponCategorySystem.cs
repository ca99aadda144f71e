/*
 * When a unit with an Id gains or replaces its Category, copies that category list onto every
 * entity the unit owns. This keeps owned entities, such as attack entities created with an owner,
 * matching the unit's categories.
 */
using System.Collections.Generic;
using Assets.Scripts.Extensions;
using Assets.Scripts.Utils;
using Entitas;

namespace Game.Question
{
    public class SynchronizeWeaponCategorySystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;

        public SynchronizeWeaponCategorySystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Category.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCategory && entity.isUnit && entity.hasId;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(SynchronizeWeaponCategories);
        }

        private void SynchronizeWeaponCategories(GameEntity unitEntity)
        {
            _gameContext.GetEntitiesWithOwner(unitEntity.id.Id)
                        .ForEach(entity => entity.ReplaceCategory(unitEntity.category.Values));
        }
    }
}
