/*
 * Boost effect kinds, used as keys when looking up active boosts.
 */
namespace Boost
{
    public enum BoostEffect
    {
        AutoBomb,
        AutoExtraTime,
        AutoSecondChance,
        UnlimitedEnergy
    }
}
