using Entitas;

namespace Game.Effect.Trigger
{
    /// <summary>
    /// Clears every Triggered flag once all the systems that react to it have run, so a trigger
    /// fires once and the next one is seen as new.
    /// </summary>
    public class TriggerResettingSystem : IExecuteSystem
    {
        private readonly IGroup<GameEntity> _triggered;

        public TriggerResettingSystem(Contexts contexts)
        {
            _triggered = contexts.game.GetGroup(GameMatcher.Triggered);
        }

        public void Execute()
        {
            foreach (var entity in _triggered.GetEntities()) entity.isTriggered = false;
        }
    }
}
