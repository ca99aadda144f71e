/*
 * One granted entry of a product: a code, a positive amount, a type and metadata. A null or empty
 * code, null metadata, or an amount of zero or less throws ArgumentException. The checks run in
 * that order, so the first rule that fails decides the message.
 */
using System;

namespace Domain.Model.Shop
{
    public class ProductItem
    {
        public readonly string Code;
        public readonly int Amount;
        public readonly ProductItemType Type;
        public readonly IItemMetaData ItemMetaData;

        public ProductItem(string code, int amount, ProductItemType type, IItemMetaData itemMetaData)
        {
            if (string.IsNullOrEmpty(code))
                throw new ArgumentException("code");

            if (itemMetaData == null)
                throw new ArgumentException("itemMetaData");

            if (amount <= 0)
                throw new ArgumentException("amount");

            Code = code;
            Amount = amount;
            Type = type;
            ItemMetaData = itemMetaData;
        }
    }
}
