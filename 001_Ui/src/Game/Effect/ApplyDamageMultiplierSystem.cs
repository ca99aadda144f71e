using Entitas;

namespace Game.Effect
{
    /// <summary>
    /// Multiplies each weapon's damage by the damage multipliers in effect on its unit (a hard
    /// question, a weak enemy), rounding up.
    /// </summary>
    public class ApplyDamageMultiplierSystem : IExecuteSystem
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _weapons;

        public ApplyDamageMultiplierSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
            _weapons = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Weapon, GameMatcher.Damage));
        }

        public void Execute()
        {
            foreach (var weapon in _weapons.GetEntities())
            {
                var multiplier = EffectMultipliers.Of(_gameContext, weapon, e => e.hasDamageMultiplier, e => e.damageMultiplier.Value);
                if (multiplier == DeterministicSimulation.fint.one) continue;
                weapon.ReplaceDamage((DeterministicSimulation.fint.CreateFromInt(weapon.damage.Value) * multiplier).Ceil().ToInt());
            }
        }
    }
}
