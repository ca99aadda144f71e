/*
 * Deck contract: card slots and codes, adding or swapping cards, size, and checks for fullness and
 * for membership by card code.
 */
using System.Collections.Generic;

namespace Domain.Model.Deck {
    public interface IDeck {
        IList<CardSlot> GetCardsSlots();
        void ChangeCard(CardSlot cardSlot);
        IList<string> GetCardsCodes();
        bool IsFull();
        void AddCard(string code);
        int Size();
        bool ContainsCard(string cardCode);
    }
}
