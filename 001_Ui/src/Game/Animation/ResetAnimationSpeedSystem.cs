using Entitas;

namespace Game.Animation
{
    /// <summary>
    /// Every unit animates at normal speed (one) unless a multiplier says otherwise.
    /// </summary>
    public class ResetAnimationSpeedSystem : IExecuteSystem
    {
        private readonly IGroup<GameEntity> _units;

        public ResetAnimationSpeedSystem(Contexts contexts)
        {
            _units = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit).NoneOf(GameMatcher.AnimationSpeed));
        }

        public void Execute()
        {
            foreach (var unit in _units.GetEntities()) unit.AddAnimationSpeed(1f);
        }
    }
}
