using Entitas;

namespace Game.Effect
{
    /// <summary>
    /// Multiplies each weapon's attack speed by the attack-speed multipliers in effect on its unit;
    /// a frozen unit's multiplier is zero, which holds its attack.
    /// </summary>
    public class ApplyAttackVelocityMultiplierSystem : IExecuteSystem
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _weapons;

        public ApplyAttackVelocityMultiplierSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
            _weapons = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Weapon, GameMatcher.AttackVelocity));
        }

        public void Execute()
        {
            foreach (var weapon in _weapons.GetEntities())
            {
                var multiplier = EffectMultipliers.Of(_gameContext, weapon, e => e.hasAttackVelocityMultiplier, e => e.attackVelocityMultiplier.Value);
                if (multiplier != DeterministicSimulation.fint.one) weapon.ReplaceAttackVelocity(weapon.attackVelocity.Value * multiplier);
            }
        }
    }
}
