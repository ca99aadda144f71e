/*
 * Value object for a number of copies of a card code; the constructor requires at least one copy
 * and a non-empty code.
 */
using System;

namespace Domain.Model.Card
{
    public class CardCopies
    {
        public CardCopies(int copies, string code)
        {
            if (copies <= 0) throw new ArgumentException("Invalid amount of copies");

            if (string.IsNullOrEmpty(code)) throw new ArgumentException("Invalid code");

            Copies = copies;
            Code = code;
        }

        public int Copies { get; private set; }

        public string Code { get; private set; }

        #region Equals
        
        /// <summary>
        /// Two instances are equal only when both copies and code match. The exact type check in
        /// Equals(object) also makes a subclass instance unequal to a base one.
        /// </summary>
        protected bool Equals(CardCopies other)
        {
            return Copies == other.Copies && string.Equals(Code, other.Code);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((CardCopies) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // For 2 copies this gives 794 XOR the code's hash; unchecked lets a large product
                // wrap instead of throwing on overflow.
                return (Copies * 397) ^ (Code != null ? Code.GetHashCode() : 0);
            }
        }
        
        #endregion
    }
}
