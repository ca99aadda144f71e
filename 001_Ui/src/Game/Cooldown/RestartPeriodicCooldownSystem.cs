using Entitas;

namespace Game.Cooldown
{
    /// <summary>
    /// A periodic entity whose cooldown has run out fires (it is triggered) and starts its next
    /// period. A new periodic entity fires at once.
    /// </summary>
    public class RestartPeriodicCooldownSystem : IExecuteSystem
    {
        private readonly IGroup<GameEntity> _expiredPeriods;

        public RestartPeriodicCooldownSystem(Contexts contexts)
        {
            _expiredPeriods = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Period).NoneOf(GameMatcher.Cooldown, GameMatcher.Destroying));
        }

        public void Execute()
        {
            foreach (var entity in _expiredPeriods.GetEntities())
            {
                entity.AddCooldown(entity.period.Value);
                entity.isTriggered = true;
            }
        }
    }
}
