/*
 * Grants rewards based on a PurchaseResult.
 */
using Domain.Model.Shop;

namespace Domain.Service {
    public interface IItemGranterService {
        void GrantRewardWhenBuy(PurchaseResult purchaseResult);
    }
}
