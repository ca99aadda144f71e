/*
 * Shop cost types, Coin or Market; Coin is the zero default.
 */
namespace Domain.Model.Shop {
    public enum CostType
    {
        Coin,
        Market
    }
}
