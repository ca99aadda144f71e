using Entitas;

namespace Game.Animation
{
    /// <summary>
    /// A one-shot animation entity that is not firing and whose owner is gone has nothing left to
    /// play on: it is destroyed.
    /// </summary>
    public class RemoveRenderEffectAnimationSystem : IExecuteSystem
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _animations;

        public RemoveRenderEffectAnimationSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
            _animations = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.AnimationTrigger, GameMatcher.Owner)
                .NoneOf(GameMatcher.Triggered, GameMatcher.Destroying));
        }

        public void Execute()
        {
            foreach (var animation in _animations.GetEntities())
            {
                if (_gameContext.GetEntityWithId(animation.owner.Id) == null) animation.isDestroying = true;
            }
        }
    }
}
