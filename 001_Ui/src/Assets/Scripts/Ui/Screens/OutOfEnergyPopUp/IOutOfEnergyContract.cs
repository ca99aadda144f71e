/*
 * Out of energy popup: shows the coin cost, enables the buy button, animates old-to-new coins, and
 * closes or starts battle.
 */
using Assets.Scripts.Ui.Base;

namespace Assets.Scripts.Ui.Screens.OutOfEnergyPopUp
{
    public interface IOutOfEnergyContract : BaseViewContract
    {
        void SetCoinCost(int cost);
        void Close();
        void SetBuyButtonEnabled(bool enable);
        void ShowCoinSubstraction(int oldCoins, int newCoins);
        void TransitionToBattle();
    }
}
