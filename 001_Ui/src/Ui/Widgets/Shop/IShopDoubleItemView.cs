/*
 * Shop entry showing two items side by side, each with its own code, amount and name. It has one
 * price, given in coins or in money, and costs arrive as ready-formatted strings.
 */
namespace Ui.Widgets.Shop
{
    public interface IShopDoubleItemView
    {
        void ShowLeftItem(string code);
        void ShowRightItem(string code);
        void ShowLeftItemAmount(int amount);
        void ShowRightItemAmount(int amount);
        void ShowCoinsCost(string cost);
        void ShowMoneyCost(string shopProductCost);
        void SetLeftItemName(string leftItemName);
        void SetRightItemName(string rightItemName);
    }
}
