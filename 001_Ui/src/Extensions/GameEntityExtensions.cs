/*
 * Small queries on game entities. One reads the id, falling back to 0 when there is no Id
 * component. The other checks that a chosen weapon refers to a non-null entity that has a Weapon
 * component.
 */
using JetBrains.Annotations;

namespace Extensions
{
    [UsedImplicitly]
    public static class GameEntityExtensions
    {
        public static long GetId(this GameEntity entity)
        {
            return entity.hasId ? entity.id.Id : 0L;
        }

        public static bool HasValidChosenWeapon(this GameEntity entity)
        {
            if(!entity.hasChosenWeapon)
            {
                return false;
            }

            var weaponEntity = entity.chosenWeapon.Entity;
            return weaponEntity != null && weaponEntity.hasWeapon;
        }
    }
}
