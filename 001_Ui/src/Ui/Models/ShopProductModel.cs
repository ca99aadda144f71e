/*
 * Two immutable view models for the shop. One is a product with its cost type, cost text, product
 * id and item list. The other is an item within it, holding a code, an amount, a type and a
 * display name.
 */
using System.Collections.Generic;
using Domain.Model.Shop;

namespace Ui.Models
{
    public class ShopProductModel
    {
        public readonly CostType CostType;
        public readonly string Cost;
        public readonly string ProductId;
        /// <summary>
        /// readonly fixes only the reference; the list passed to the constructor is stored as is,
        /// so its contents can still change.
        /// </summary>
        public readonly List<ShopItemModel> Items;

        public ShopProductModel(CostType costType, string cost, string productId, List<ShopItemModel> items)
        {
            CostType = costType;
            Cost = cost;
            ProductId = productId;
            Items = items;
        }
    }
    
    public class ShopItemModel
    {
        public readonly string Code;
        public readonly int Amount;
        public readonly ProductItemType Type;
        public readonly string Name;

        public ShopItemModel(string code, int amount, ProductItemType type, string name)
        {
            Code = code;
            Amount = amount;
            Type = type;
            Name = name;
        }
    }
}
