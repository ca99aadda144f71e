/*
 * Immutable view data for a coin product, made up of its cost type, its cost as text, a product
 * id, a title, an amount and a buy-enabled flag.
 */
using Domain.Model.Shop;

namespace Ui.Models
{
    public class CoinProductDataModel
    {    
        public readonly CostType CostType;
        /// <summary>
        /// Stored as a string, not a number, so callers receive it ready to display.
        /// </summary>
        public readonly string Cost;
        public readonly string ProductId;
        public readonly string Title;
        public readonly int Amount;
        public readonly bool BuyEnable;

        public CoinProductDataModel(CostType costType, string cost, string productId, string title, int amount, bool buyEnable)
        {
            CostType = costType;
            Cost = cost;
            ProductId = productId;
            Title = title;
            Amount = amount;
            BuyEnable = buyEnable;
        }
    }
}
