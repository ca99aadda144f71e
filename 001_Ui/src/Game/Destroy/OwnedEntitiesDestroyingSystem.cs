using System.Collections.Generic;
using Entitas;

namespace Game.Destroy
{
    /// <summary>
    /// What an entity owns (its weapons, effects, animations) goes when it goes. A base is not owned
    /// by the unit standing in it, it only points at it: it stays.
    /// </summary>
    public class OwnedEntitiesDestroyingSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;

        public OwnedEntitiesDestroyingSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Destroying, GameMatcher.Id).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isDestroying && entity.hasId;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var owner in entities)
            {
                foreach (var owned in new List<GameEntity>(_gameContext.GetEntitiesWithOwner(owner.id.Id)))
                {
                    if (!owned.hasUnitBase) owned.isDestroying = true;
                }
            }
        }
    }
}
