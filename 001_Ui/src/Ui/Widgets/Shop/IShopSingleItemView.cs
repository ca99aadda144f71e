/*
 * Single-item shop entry. It shows one item with its title and an amount that can be hidden, a
 * price in coins or money, and separate switches for the button and body currency icons.
 */
namespace Ui.Widgets.Shop
{
    public interface IShopSingleItemView
    {
        void ShowItem(string code);
        void ShowCoinsCost(string cost);
        void ShowMoneyCost(string shopProductCost);
        void ShowItemAmount(int amount);
        void SetTitle(string itemName);
        void HideItemAmount();
        void SetEnableButtonCurrencyIcon();
        void SetEnableBodyCurrencyIcon();
    }
}
