/*
 * Shop product item types: Coin or Chest.
 */
namespace Domain.Model.Shop {
    public enum ProductItemType
    {
        Coin,
        Chest
    }
}
