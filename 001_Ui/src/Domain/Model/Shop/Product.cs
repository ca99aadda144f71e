/*
 * Describes a purchasable product by its id, cost type, cost and the items it grants. The
 * constructor throws ArgumentException for an empty id, a null or empty item list, or a negative
 * cost, so a product costing 0 is accepted.
 */
using System;
using System.Collections.Generic;

namespace Domain.Model.Shop
{
    public class Product
    {
        public readonly string ProductId;
        public readonly CostType CostType;
        public readonly int Cost;
        public readonly List<ProductItem> Items;

        public Product(string productId, CostType costType, int cost, List<ProductItem> items)
        {
            if (string.IsNullOrEmpty(productId))
                throw new ArgumentException("productId");

            if (items == null || items.Count == 0)
                throw new ArgumentException("items");

            if (cost < 0)
                throw new ArgumentException("cost");

            ProductId = productId;
            CostType = costType;
            Cost = cost;
            Items = items;
        }
    }
}
