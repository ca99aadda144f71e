/*
 * Holds a deck of up to eight card slots keyed by position, with no code or position repeated. The
 * constructor and AddCard both go through AddCardSlot, which enforces these rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Domain.Model.Deck
{
    public class Deck : IDeck
    {
        private const int DeckSize = 8;

        private readonly Dictionary<int, CardSlot> _cardsByPosition = new Dictionary<int, CardSlot>();

        public Deck(IEnumerable<CardSlot> cardSlots)
        {
            if (cardSlots == null) throw new ArgumentException("Slots can not be null");

            // The count is checked before any slot is added, so nine slots are rejected even if
            // each one is valid.
            if (cardSlots.Count() > DeckSize) throw new ArgumentException("Slots size is larger than expected");
            
            foreach (var slot in cardSlots)
            {
                AddCardSlot(slot);
            }
        }

        public IList<CardSlot> GetCardsSlots()
        {
            // The copy keeps callers away from the dictionary, but values come back in dictionary
            // order, which is not guaranteed to follow position.
            return new List<CardSlot>(_cardsByPosition.Values);
        }

        public void ChangeCard(CardSlot cardSlot)
        {
            // Unlike AddCardSlot, this writes straight into the dictionary, replacing any slot at
            // the same position without checking code or range.
            _cardsByPosition[cardSlot.Position] = cardSlot;
        }

        public IList<string> GetCardsCodes()
        {
            return GetCardsSlots().Select((unitSlot) => unitSlot.Code).ToList();
        }

        public bool ContainsCard(string cardCode)
        {
            return _cardsByPosition.Values.Any(card => card.Code.Equals(cardCode));
        }

        public bool IsFull()
        {
            return Size() == DeckSize;
        }

        public void AddCard(string code)
        {
            if (IsFull()) throw new SystemException("Deck is already full");
            
            // The new position is the current count plus one, so a deck with slots 1 to 3 gets
            // slot 4. With only slots 1 and 3, however, position 3 is taken and AddCardSlot
            // throws.
            var cardSlot = new CardSlot(Size()+1, code);
            AddCardSlot(cardSlot);
        }

        private void AddCardSlot(CardSlot cardSlot)
        {
            if(cardSlot.Position < 0 || cardSlot.Position > DeckSize)
                throw new ArgumentException("Invalid position");
            
            if(_cardsByPosition.Values.Any(slot => slot.Code.Equals(cardSlot.Code)))
                throw new ArgumentException("cardCode already present");
            
            if(_cardsByPosition.ContainsKey(cardSlot.Position))
                throw new ArgumentException("position already present");
            
            _cardsByPosition.Add(cardSlot.Position, cardSlot);
        }
        
        public int Size()
        {
            return _cardsByPosition.Count;
        }
    }
}
