/*
 * Player card collection store: saves all, replaces one card, lists, gets by code, and checks
 * presence by code.
 */
using System.Collections.Generic;
using Domain.Model.Card;

namespace Domain.Repository
{
    public interface IPlayerCardCollectionRepository
    {
        void Store(IList<CollectionCard> cards);
        void Replace(CollectionCard card);
        IEnumerable<CollectionCard> GetAll();

        CollectionCard Get(string code);

        bool ContainsCard(string code);
    }
}
