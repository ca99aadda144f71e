/*
 * Shop product groups passed to IShopService.GetProducts.
 */
namespace Domain.Service {
    public enum ShopProductGroup {
        SpecialOffer,
        StarterPack,
        Chest,
        Coin
    }
}
