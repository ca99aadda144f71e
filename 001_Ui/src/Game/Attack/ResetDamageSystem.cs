using Entitas;

namespace Game.Attack
{
    /// <summary>
    /// Every frame each weapon's damage starts again from its base damage, before the multipliers
    /// in effect are applied to it.
    /// </summary>
    public class ResetDamageSystem : IExecuteSystem
    {
        private readonly IGroup<GameEntity> _weapons;

        public ResetDamageSystem(Contexts contexts)
        {
            _weapons = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Weapon, GameMatcher.BaseDamage));
        }

        public void Execute()
        {
            foreach (var weapon in _weapons.GetEntities()) weapon.ReplaceDamage(weapon.baseDamage.Value);
        }
    }
}
