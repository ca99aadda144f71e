/*
 * Kinds of roulette reward; by declaration order Coins is 0 and Boost is 1.
 */
namespace Ui.Widgets.Roulette
{
    public enum RewardType
    {
        Coins,
        Boost
    }
}
