using Entitas;
using Game.Effect;

namespace Game.Velocity
{
    /// <summary>
    /// Works out how fast each moving entity goes.
    /// </summary>
    public sealed class VelocityComputationSystems : Feature
    {
        public VelocityComputationSystems(Contexts contexts) : base("Velocity Computation Systems")
        {
            Add(new ComputeVelocitySystem(contexts));
        }
    }

    /// <summary>
    /// Velocity is the base velocity times the velocity multipliers in effect (a frozen unit's is
    /// zero). It is replaced only when it changes, since movement reads it.
    /// </summary>
    public class ComputeVelocitySystem : IExecuteSystem
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _movers;

        public ComputeVelocitySystem(Contexts contexts)
        {
            _gameContext = contexts.game;
            _movers = contexts.game.GetGroup(GameMatcher.BaseVelocity);
        }

        public void Execute()
        {
            foreach (var mover in _movers.GetEntities())
            {
                var velocity = mover.baseVelocity.Value *
                               EffectMultipliers.Of(_gameContext, mover, e => e.hasVelocityMultiplier, e => e.velocityMultiplier.Value);
                if (!mover.hasVelocity || mover.velocity.Value != velocity) mover.ReplaceVelocity(velocity);
            }
        }
    }
}
