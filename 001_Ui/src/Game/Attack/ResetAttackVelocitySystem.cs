using DeterministicSimulation;
using Entitas;

namespace Game.Attack
{
    /// <summary>
    /// Every frame each weapon's attack speed starts again from normal speed (one), before the
    /// multipliers in effect are applied to it.
    /// </summary>
    public class ResetAttackVelocitySystem : IExecuteSystem
    {
        private readonly IGroup<GameEntity> _weapons;

        public ResetAttackVelocitySystem(Contexts contexts)
        {
            _weapons = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Weapon, GameMatcher.AttackTiming));
        }

        public void Execute()
        {
            foreach (var weapon in _weapons.GetEntities()) weapon.ReplaceAttackVelocity(fint.one);
        }
    }
}
