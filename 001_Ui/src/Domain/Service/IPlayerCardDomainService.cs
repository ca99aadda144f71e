/*
 * Decides whether a collection card can be upgraded.
 */
using Domain.Model.Card;

namespace Domain.Service {
    public interface IPlayerCardDomainService {
        bool CanUpgrade(ICollectionCard collectionCard);
    }
}
