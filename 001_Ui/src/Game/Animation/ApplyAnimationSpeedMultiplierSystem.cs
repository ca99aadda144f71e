using Entitas;

namespace Game.Animation
{
    /// <summary>
    /// A unit's animation speed is the product of the animation-speed multipliers in effect on it
    /// (a frozen unit's is zero). It is replaced only when it changes.
    /// </summary>
    public class ApplyAnimationSpeedMultiplierSystem : IExecuteSystem
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _units;

        public ApplyAnimationSpeedMultiplierSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
            _units = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.AnimationSpeed, GameMatcher.Id));
        }

        public void Execute()
        {
            foreach (var unit in _units.GetEntities())
            {
                var speed = unit.hasAnimationSpeedMultiplier ? unit.animationSpeedMultiplier.Speed : 1f;
                foreach (var effect in _gameContext.GetEntitiesWithOwner(unit.id.Id))
                {
                    if (effect.hasAnimationSpeedMultiplier && !effect.isDestroying) speed *= effect.animationSpeedMultiplier.Speed;
                }
                if (unit.animationSpeed.Speed != speed) unit.ReplaceAnimationSpeed(speed);
            }
        }
    }
}
