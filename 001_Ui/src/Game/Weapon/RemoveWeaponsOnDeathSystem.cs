/*
 * Acts when a unit that has Weapons becomes Dying. Each of its weapon entities is flagged
 * Destroying, and then the unit's Weapons and ChosenWeapon components are removed.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Weapon
{
    /// <summary>
    /// A dying unit drops its weapons: they are destroyed, so nothing it was doing strikes any more.
    /// </summary>
    public class RemoveWeaponsOnDeathSystem : ReactiveSystem<GameEntity>
    {
        public RemoveWeaponsOnDeathSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Dying, GameMatcher.Weapons).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isDying && entity.hasWeapons;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var unit in entities)
            {
                unit.weapons.Weapons.ForEach(weapon => weapon.isDestroying = true);
                // Once the weapons are flagged Destroying, removing Weapons leaves no list on the
                // unit pointing at them.
                unit.RemoveWeapons();
                // Otherwise ChosenWeapon would still point at a weapon entity that is being
                // destroyed.
                if (unit.hasChosenWeapon) unit.RemoveChosenWeapon();
            }
        }
    }
}
