/*
 * Computes a pill value by scaling the first weapon's damage by the first effect's
 * DamageMultiplier.
 */
using Catalogue;
using Garvotor.Catalogue;
using DeterministicSimulation;

namespace Ui.Screens.StatsScreen
{
    public class RugbierAttackStatElement : PillsStatElement
    {
        public override int GetValue(UnitLevelStatDefinition unit)
        {
            const int weaponIndex = 0;
            const int effectIndex = 0;
            fint rugbierFactor = unit.FindEffectAttribute<DamageMultiplier>(effectIndex).Value;
            int weaponDamage = unit.FindWeaponAttribute<Damage>(weaponIndex).Value;
            // The damage is lifted into fint so the product uses fint arithmetic; damage 100 with
            // factor 1.5 gives 150 after ToInt.
            return (fint.CreateFromInt(weaponDamage) * rugbierFactor).ToInt();
        }
    }
}
