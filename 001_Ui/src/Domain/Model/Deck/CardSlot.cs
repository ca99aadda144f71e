/*
 * Value object placing a card code at a deck position; positions start at 1 and the code must be
 * non-empty, and both fields are readonly.
 */
using System;

namespace Domain.Model.Deck
{
    public class CardSlot
    {
        public readonly int Position;
        public readonly string Code;

        public CardSlot(int position, string code)
        {
            if(position <= 0) throw new ArgumentException("Invalid position");
            
            if(string.IsNullOrEmpty(code)) throw new ArgumentException("Invalid code");

            Position = position;
            Code = code;
        }
        
        #region Equals
        
        protected bool Equals(CardSlot other)
        {
            // Equality compares position and code together, so the same code at positions 1 and 2
            // gives two unequal slots. The hash mixes both as position times 397 XOR the code
            // hash.
            return Position == other.Position && string.Equals(Code, other.Code);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((CardSlot) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (Position * 397) ^ (Code != null ? Code.GetHashCode() : 0);
            }
        }
        
        #endregion
    }
}
